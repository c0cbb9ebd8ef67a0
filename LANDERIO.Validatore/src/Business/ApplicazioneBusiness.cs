namespace LANDERIO.Validatore.Business;

/// <summary>
/// Business-layer facade over Root.ApplicazioneData for the services that need the application
/// settings or the software version.
/// </summary>
public class ApplicazioneBusiness {
	internal static ConfigurazioniModel LetturaImpostazioniApplicazione(string password) => Root.ApplicazioneData.LetturaImpostazioniApplicazione(password);
	internal static string LetturaVersioneSoftware() => Root.ApplicazioneData.LetturaVersioneSoftware();
}
