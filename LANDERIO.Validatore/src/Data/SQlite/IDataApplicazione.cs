/*
 * Declares reads and writes of application settings, plus software-distribution and message calls.
 * Most of the other members take a ConfigurazioniModel together with a URL or endpoint string, and
 * that model is what LetturaImpostazioniApplicazione returns given a password.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Data.SQLite;

internal interface IDataApplicazione
{
    ConfigurazioniWorkspace LetturaConfigurazioniWorkspace();
    ConfigurazioniModel LetturaImpostazioniApplicazione(string password);
    bool PersistenzaImpostazioniApplicazione(ConfigurazioniModel model);
    string? LetturaVersioneSoftware();
    InfoVersioneSoftwareModel LetturaInfoVersioneSoftware(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string indexPath, VersioneOS os);
    DistribuzioniSoftware LeggiDistribuzioniSoftware(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string password);
    /// <summary>
    /// Returns string?, so callers must handle null. Like LetturaInfoVersioneSoftware, it also
    /// takes a VersioneOS.
    /// </summary>
    string? ScaricaNuovaVersioneSoftware(ConfigurazioniModel configurazioniModel, string urlInstallerSoftware, string percorsoFileDaScaricare, VersioneOS os);
    bool AvviaInstallazioneNuovaVersioneSoftware(string percorsoFileEseguibile);
    Configurazione LetturaConfigurazioni();
    List<Messaggio> LetturaListaMessaggi(ConfigurazioniModel configurazioniModel,string endpointUrl,int idApplicazione,string tipoMessaggio, string password);
}
