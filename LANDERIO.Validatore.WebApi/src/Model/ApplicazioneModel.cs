/*
 * Request and response shapes for the application endpoints. The requests carry a settings model
 * to store or a proxy script URL. The responses, all derived from ResponseBase, carry a save
 * outcome, version information, the check of the current version, a downloaded installer,
 * connectivity, the proxy script path, or the service messages. Only
 * VerificaVersioneSoftwareResponse is built from a service output object; the others are filled
 * through their setters.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using System.Collections.Generic;

namespace LANDERIO.Validatore.WebApi.Model
{
    public class AggiornaConfigurazioniRequest
    {
        public ConfigurazioniModel ConfigurazioniModel { get; set; }
    }

    public class LetturaScriptProxyRequest
    {
        public string ScriptProxyUrl { get; set; }
    }

    public class PersistenzaImpostazioniApplicazioneResponse : ResponseBase
    {
        public bool OperazioneEseguita { get; set; }
    }

    public class InfoVersioneSoftwareResponse : ResponseBase
    {
        public string Versione { get; set; }
        public string SistemaOperativo { get; set; }
        public string VersioneControlliSoftware { get; set; }
        public string DataAggiornamento { get; set; }
    }

    public class VerificaVersioneSoftwareResponse : ResponseBase
    {
        public string Versione { get; set; }
        public bool VersioneValida { get; set; }

        /// <summary>
        /// Copies Versione and VersioneValida from the service output, so a null output throws
        /// NullReferenceException. The class has no parameterless constructor.
        /// </summary>
        public VerificaVersioneSoftwareResponse(VerificaVersioneSoftwareOutput output)
        {
            Versione = output.Versione;
            VersioneValida = output.VersioneValida;
        }
    }

    public class NuovaVersioneSoftwareResponse : ResponseBase
    {
        public bool DownloadEffettuato { get; set; }
        public bool InstallazioneAvviata { get; set; }
        /// <summary>
        /// The installer's bytes; the Newtonsoft serializer configured for the controllers writes a
        /// byte array as a base64 string.
        /// </summary>
        public byte[] FileInstallazione { get; set; }
        public string NomeFile { get; set; }
    }

    public class VerificaConnessioneInternetResponse : ResponseBase
    {
        public bool ConnessionePresente { get; set; }
    }

    public class LetturaScriptProxyResponse : ResponseBase
    {
        public string ScriptProxyPath { get; set; }
    }

    public class MessaggiResponse : ResponseBase
    {
        public List<Messaggio> ListaMessaggi { get; set; }
    }
}
