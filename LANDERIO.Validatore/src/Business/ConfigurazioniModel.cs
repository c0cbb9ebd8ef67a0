/*
 * Carries connection, folder, logging, paging, retry, credential and proxy settings as a
 * serializable bag with no logic. Every property is marked [DataMember], and nothing here
 * validates the values.
 */
using System;
using System.Runtime.Serialization;

namespace LANDERIO.Validatore.Business
{
    [Serializable]
    public class ConfigurazioniModel
    {
        [DataMember]
        public string Indirizzo { get; set; }
        [DataMember]
        public string Porta { get; set; }
        [DataMember]
        public string Utente { get; set; }
        [DataMember]
        public string Dominio { get; set; }
        [DataMember]
        public string Endpoint1 { get; set; }
        [DataMember]
        public string Endpoint2 { get; set; }
        [DataMember]
        public string Cartella { get; set; }
        [DataMember]
        public string CartellaBackupRicevuta { get; set; }
        [DataMember]
        public string Logging { get; set; }
        [DataMember]
        public int Paginazione { get; set; }
        [DataMember]
        public int Retry { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public bool UsaProxyDiSistema { get; set; }
        /// <summary>
        /// UsaProxy and UsaAutenticazione start false. UsaProxyDiSistema is false by default as a
        /// bool, and Paginazione and Retry start at 0 unless they are set.
        /// </summary>
        [DataMember]
        public bool UsaProxy { get; set; } = false;
        [DataMember]
        public bool UsaAutenticazione { get; set; } = false;
    }
}
