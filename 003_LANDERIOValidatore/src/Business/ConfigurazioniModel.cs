/*
 * Serializable bag of connection and folder settings: server address and port, user credentials
 * and domain, two endpoints, a working folder and a receipt backup folder, a logging value, a page
 * size, a retry count and proxy switches. It contains no logic.
 */
using System;
namespace LANDERIO.Validatore.Business
{
    [Serializable]
    public class ConfigurazioniModel
    {
        [System.Runtime.Serialization.DataMember]
        public string Indirizzo { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Porta { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Utente { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Dominio { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Endpoint1 { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Endpoint2 { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Cartella { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CartellaBackupRicevuta { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Logging { get; set; }
        /// <summary>
        /// Paginazione and Retry default to 0 when not set; no range is enforced.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int Paginazione { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int Retry { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Password { get; set; }
        /// <summary>
        /// The three booleans are independent; this class enforces no combination among them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool UsaProxyDiSistema { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool UsaProxy { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool UsaAutenticazione { get; set; }
    }
    
}
