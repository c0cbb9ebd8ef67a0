using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Utility;
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per la generazione dell'envelope
    /// </summary>
    public class GenerazioneEnvelopeInput
    {
        private string _replaceFile;
        private string _ricevuta;
        private string _XSLTRuntimeDLL;
        private dynamic _scriptDLL;
        private string _stylesheet;
        private string _indexPath;
        private DateTime? _timeStampRichiestaCCDMAG;

        /// <summary>
        /// Inizializza una nuova istanza della classe GenerazioneEnvelopeInput
        /// </summary>
        public GenerazioneEnvelopeInput()
        {
            _replaceFile = "";
            _ricevuta = "";
            _XSLTRuntimeDLL = "";
            // ScriptDLL defaults to an empty string here, not null as in the other inputs, so code
            // that checks for null will treat it as set.
            _scriptDLL = "";
            _stylesheet = "";
            _indexPath = "";
            // Null means no timestamp is supplied.
            _timeStampRichiestaCCDMAG = null;
        }

        /// <summary>
        /// File di input da usare nella codifica
        /// </summary>
        public string ReplaceFile
        {
            get { return _replaceFile; }
            set { _replaceFile = value; }
        }

        /// <summary>
        /// Messaggio di ricevuta da inserire nelle tag "ESITO_PROT" e "DATA_PROT" all'interno del file envelope
        /// </summary>
        /// <remarks>La ricevuta ha il formato: esito + "^^^^" + dataProt (in questo formato: dd/MM/yyyy).
        /// Il resoconto in output all'uscita processo è quello desunto in "ESITO_PROT".
        /// La stessa informazione in "DATA_PROT", si applica solo se l'esito è OK, in caso di errore è assente.
        /// Esempi messaggi di ricevuta: "OK^^^^24/02/2015" oppure "KO^^^^24/02/2015" oppure "PROBLEMA BLOCCANTE"</remarks>
        public string Ricevuta
        {
            // In the "OK^^^^24/02/2015" example, "OK" is the outcome and "24/02/2015" is the
            // protocol date.
            get { return _ricevuta; }
            set { _ricevuta = value; }
        }

        /// <summary>
        /// Passed to envelope generation together with ScriptDLL and Stylesheet.
        /// </summary>
        public string XSLTRuntimeDLL
        {
            get { return _XSLTRuntimeDLL; }
            set { _XSLTRuntimeDLL = value; }
        }

        /// <summary>
        /// script
        /// </summary>
        public dynamic ScriptDLL
        {
            get { return _scriptDLL; }
            set { _scriptDLL = value; }
        }

        /// <summary>
        /// Stylesheet
        /// </summary>
        public string Stylesheet
        {
            get { return _stylesheet; }
            set { _stylesheet = value; }
        }

        /// <summary>
        /// Percorso dell'indice 
        /// </summary>
        public string IndexPath
        {
            get
            { return _indexPath; }
            set
            { _indexPath = value; }
        }

        /// <summary>
        /// Timestamp can comparato nel caso di LANDERIO_DMAG nell'indice con la data di coda
        /// </summary>
        public DateTime? TimeStampRichiestaCCDMAG
        {
            get
            { return _timeStampRichiestaCCDMAG; }
            set
            { _timeStampRichiestaCCDMAG = value; }
        }
    }
}
