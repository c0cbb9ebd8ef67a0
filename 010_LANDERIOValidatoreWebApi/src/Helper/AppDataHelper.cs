using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.WebApi.Helper
{
    public static class AppDataHelper
    {
        /// <summary>
        /// Verifica, prima dell'estrazione delle aziende, che i parametri richiesti siano valorizzati:
        /// il primo mancante solleva un'eccezione con il suo nome.
        /// </summary>
        internal static void ValidaEstraiAziendeInput(this AppData appData, ConfigurazioniWorkspace configurazioniWorkspace)
        {
            if (string.IsNullOrWhiteSpace(appData.CurrentPath))
                throw new Exception("Il parametro CurrentPath non è valorizzato");
            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.Applicazione_NomeCartella_WorkFolder))
                throw new Exception("Il parametro WorkFolder non è valorizzato");
            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.NomeFile_XSD_EnvelopeUniemens))
                throw new Exception("Il parametro EnvelopeXSD non è valorizzato");
            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.NomeFile_XSLT_EstraiAziende_UniemensLannovan))
                throw new Exception("Il parametro EstraiAziendeXSLT non è valorizzato");
            if (appData.ScriptDLL == null)
                throw new Exception("Il parametro ScriptDLL non è valorizzato");
            if (string.IsNullOrWhiteSpace(appData.XMLInput))
                throw new Exception("Il parametro XMLInput non è valorizzato");
            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.ENV_RuntimeDLLNamespace))
                throw new Exception("Il parametro XSLTRuntimeDLL non è valorizzato");
        }
    }
}
