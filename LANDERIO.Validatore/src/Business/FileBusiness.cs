/*
 * Thin business-layer facade over the data classes reached through the static import of Root. Each
 * transformation, crypto or file-system step passes its arguments unchanged to TrasformazioneData,
 * CryptoData or FileSystemData. Eight of the ten steps wrap the returned string in a new
 * FileBusiness through Percorso; CompressioneFileElaborato and SalvataggioRicevuta return the data
 * layer's result directly. No state is shared between calls, and the class enforces no order among
 * the steps.
 */
using System;
using System.Runtime.Serialization;
using static LANDERIO.Validatore.Root;

namespace LANDERIO.Validatore.Business
{
    [Serializable()]
    public class FileBusiness
    {
        /// <summary>
        /// Percorso is the only state; each factory below sets it once, at construction, from the
        /// data layer's return value.
        /// </summary>
        [DataMember] public string Percorso { get; set; }

        #region Trasformazioni
        /// <summary>
        /// Passes all five arguments straight to TrasformazioneXSLT. Normalizzazione,
        /// AggiuntaErroriControlliEstesi and AggiuntaNamespaces make the identical call, so which
        /// transformation actually runs depends only on the stylesheet and script the caller
        /// supplies.
        /// </summary>
        internal static FileBusiness EsecuzioneReplace(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace)
        {
            return new FileBusiness
            {
                Percorso = TrasformazioneData.TrasformazioneXSLT(xmlFileInput, stylesheet, scriptDLL, xmlFileOutput, runtimeDLLNamespace)
            };
        }

        /// <summary>
        /// Forwards to TrasformazioneData.GenerazioneEnvelope, the only step here that takes the
        /// software version, receipt and nullable request timestamp; a null timestamp is passed
        /// through as is.
        /// </summary>
        internal static FileBusiness GenerazioneEnvelope(string versioneSoftwareAttuale, string replaceFile, string ricevuta, string xSLTRuntimeDLL, dynamic scriptDLL, string stylesheet, string indexPath, DateTime? timeStampRichiestaCCDMAG)
        {
            return new FileBusiness
            {
                Percorso = TrasformazioneData.GenerazioneEnvelope(versioneSoftwareAttuale, replaceFile, ricevuta, xSLTRuntimeDLL, scriptDLL, stylesheet, indexPath, timeStampRichiestaCCDMAG)
            };
        }

        /// <summary>
        /// Same forwarding as the plain XSLT steps, with indexPath added, but routed to
        /// TrasformazioneData.AggiuntaContatori instead of TrasformazioneXSLT.
        /// </summary>
        internal static FileBusiness AggiuntaContatori(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace, string indexPath)
        {
            return new FileBusiness
            {
                Percorso = TrasformazioneData.AggiuntaContatori(xmlFileInput, stylesheet, scriptDLL, xmlFileOutput, runtimeDLLNamespace, indexPath)
            };
        }

        internal static FileBusiness Normalizzazione(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace)
        {
            return new FileBusiness
            {
                Percorso = TrasformazioneData.TrasformazioneXSLT(xmlFileInput, stylesheet, scriptDLL, xmlFileOutput, runtimeDLLNamespace)
            };
        }

        internal static FileBusiness AggiuntaErroriControlliEstesi(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace)
        {
            return new FileBusiness
            {
                Percorso = TrasformazioneData.TrasformazioneXSLT(xmlFileInput, stylesheet, scriptDLL, xmlFileOutput, runtimeDLLNamespace)
            };
        }

        internal static FileBusiness AggiuntaNamespaces(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace)
        {
            return new FileBusiness
            {
                Percorso = TrasformazioneData.TrasformazioneXSLT(xmlFileInput, stylesheet, scriptDLL, xmlFileOutput, runtimeDLLNamespace)
            };
        }
        #endregion Trasformazioni

        #region Crypto
        /// <summary>
        /// Unlike its neighbours, it returns CryptoData's string directly rather than wrapping it
        /// in a FileBusiness.
        /// </summary>
        internal static string CompressioneFileElaborato(string currentPath, string aggiuntaNamespaceFile)
        {
            return CryptoData.CompressioneFileElaborato(currentPath, aggiuntaNamespaceFile);
        }

        /// <summary>
        /// Both receipt steps wrap CryptoData's result in Percorso; CodificaRicevuta also takes an
        /// explicit output file argument.
        /// </summary>
        internal static FileBusiness ArricchimentoRicevuta(string envelope, string base64)
        {
            return new FileBusiness { Percorso = CryptoData.ArricchimentoRicevuta(envelope, base64) };
        }

        internal static FileBusiness CodificaRicevuta(string envelope, string xMLInput, string fileOutput)
        {
            return new FileBusiness { Percorso = CryptoData.CodificaRicevuta(envelope, xMLInput, fileOutput) };
        }
        #endregion Crypto

        #region FileSystem
        /// <summary>
        /// Returns FileSystemData's bool unchanged, so the meaning of true or false is decided
        /// there.
        /// </summary>
        internal static bool SalvataggioRicevuta(string uniEMPath, string cartellaDestinazione)
        {
            return FileSystemData.SalvataggioRicevuta(uniEMPath, cartellaDestinazione);
        }
        #endregion FileSystem
    }
}
