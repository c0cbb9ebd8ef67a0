using System;
using System.Runtime.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// Modello riepilogo dell'elaborazione
    /// </summary>
    [DataContractAttribute(Namespace = "")]
    public class Riepilogo
    {
        /// <summary>
        /// Conteggio parziale dei flussi da elaborare rilevati dopo linizio parziale
        /// dell'operazione di elaborazione dei flussi
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiDaElaborare { get; set; }
        /// <summary>
        /// Conteggio effettivo dei flussi elaborati a fine operazione
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiElaborati { get; set; }
        /// <summary>
        /// Conteggio dei flussi esclusi dai controlli
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiEsclusi { get; set; }
        /// <summary>
        /// Conteggio dei flussi elaborati correttamente da parte del validatore
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiElaboratiCorrettamente { get; set; }
        /// <summary>
        /// Conteggio dei flussi con errori applicativi
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiNonValidi { get; set; }
        /// <summary>
        /// Conteggio dei flussi con errori bloccanti
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiConErroriBloccanti { get; set; }
        /// <summary>
        /// Conteggio dei flussi con errori forzabili
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiConErroriForzabili { get; set; }
        /// <summary>
        /// Conteggio dei flussi con errori applicativi
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiConErroriApplicativi { get; set; }
        /// <summary>
        /// Conteggio dei flussi forzati a fine elaborazione
        /// </summary>
        [DataMemberAttribute()]
        public int FlussiForzati { get; set; }
        /// <summary>
        /// Timestamp di inizio operazione di elaborazione dei flussi
        /// </summary>
        [DataMemberAttribute()]
        public DateTime TimeStampInizio { get; set; }
        /// <summary>
        /// Timestamp di fine operazione di elaborazione dei flussi
        /// </summary>
        [DataMemberAttribute()]
        public DateTime TimeStampFine { get; set; }
        /// <summary>
        /// Calcolo della durata complessiva dell'opreazione di elaborazione
        /// </summary>
        [DataMemberAttribute()]
        public string DurataComplessiva { get; set; }
        /// <summary>
        /// Calcolo della durata dell'opreazione di media dell'elaborazione dei flussi
        /// </summary>
        [DataMemberAttribute()]
        public string DurataMediaFlussi { get; set; }
    }
}
