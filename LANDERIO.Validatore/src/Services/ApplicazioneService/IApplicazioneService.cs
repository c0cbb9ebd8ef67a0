/*
 * Declares the application service in the same style of one Input type and one Output type per
 * method. Settings read and write, software version lookup and check, connection check, proxy
 * script and message list each have their own IO types.
 */
using LANDERIO.Validatore.Services.ApplicazioneService.IO;

namespace LANDERIO.Validatore.Services.ApplicazioneService;

internal interface IApplicazioneService
{
    LetturaConfigurazioniWorkspaceOutput LetturaConfigurazioniWorkspace(LetturaConfigurazioniWorkspaceInput input);
    LetturaImpostazioniApplicazioneOutput LetturaImpostazioniApplicazione(LetturaImpostazioniApplicazioneInput input);
    PersistenzaImpostazioniApplicazioneOutput PersistenzaImpostazioniApplicazione(PersistenzaImpostazioniApplicazioneInput input);
    LetturaInfoVersioneSoftwareOutput LetturaInfoVersioneSoftware(LetturaInfoVersioneSoftwareInput input);
    VerificaVersioneSoftwareOutput VerificaVersioneSoftware(VerificaVersioneSoftwareInput input);
    VerificaConnessioneInternetOutput VerificaConnessioneInternet(VerificaConnessioneInternetInput input);
    LetturaScriptProxyOutput LetturaScriptProxy(LetturaScriptProxyInput input);
    LetturaListaMessaggiOutput LetturaListaMessaggi(LetturaListaMessaggiInput input);
}
