/*
 * A thin layer between callers and Root's data objects for the settings, the software version and
 * update, connectivity, the proxy script and messages. Most methods log their step, and the online
 * ones first read the settings with the caller's password, then hand them on.
 * LetturaImpostazioniApplicazione and PersistenzaImpostazioniApplicazione log an error on a null
 * or false result only when no blocking issue is recorded. The other methods return the data
 * layer's value without checking it.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using System;
using System.IO;

namespace LANDERIO.Validatore.Services.ApplicazioneService
{
    /// <summary>
    /// Service facade over Root.ApplicazioneData: the online calls read the application settings
    /// with the caller's password first, for the proxy they carry.
    /// </summary>
    public class ApplicazioneService : IApplicazioneService
    {
        public LetturaConfigurazioniWorkspaceOutput LetturaConfigurazioniWorkspace(LetturaConfigurazioniWorkspaceInput input)
        {
            // Plain pass-through: no step is logged and the result is not checked.
            return new LetturaConfigurazioniWorkspaceOutput { ConfigurazioniWorkspace = Root.ApplicazioneData.LetturaConfigurazioniWorkspace() };
        }

        public LetturaImpostazioniApplicazioneOutput LetturaImpostazioniApplicazione(LetturaImpostazioniApplicazioneInput input)
        {
            Root.Logger.ScriviLogInformativo("Lettura impostazioni applicazione");
            // A null model means the read failed; it is reported below only if nothing blocking
            // was logged first.
            var output = new LetturaImpostazioniApplicazioneOutput { ConfigurazioniModel = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password) };
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ConfigurazioniModel == null)
            {
                Root.Logger.ScriviLogErrore("La lettura delle impostazioni applicazione non ha restituito alcun valore");
            }
            return output;
        }

        public PersistenzaImpostazioniApplicazioneOutput PersistenzaImpostazioniApplicazione(PersistenzaImpostazioniApplicazioneInput input)
        {
            Root.Logger.ScriviLogInformativo("Salvataggio impostazioni applicazione");
            // OperazioneEseguita is whatever the data layer returns; false with no blocking issue
            // gives the error below.
            var output = new PersistenzaImpostazioniApplicazioneOutput { OperazioneEseguita = Root.ApplicazioneData.PersistenzaImpostazioniApplicazione(input.ConfigurazioniModel) };
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !output.OperazioneEseguita)
            {
                Root.Logger.ScriviLogErrore("Il salvataggio delle impostazioni applicazione non è avvenuto");
            }
            return output;
        }

        public LetturaInfoVersioneSoftwareOutput LetturaInfoVersioneSoftware(LetturaInfoVersioneSoftwareInput input)
        {
            Root.Logger.ScriviLogInformativo("Lettura informazioni versione software");
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            // The settings, distribution URL, index path and OS are passed on unchanged. The
            // output is built straight from the data layer's result.
            return new LetturaInfoVersioneSoftwareOutput(Root.ApplicazioneData.LetturaInfoVersioneSoftware(configurazioni, input.UrlDistribuzioniSoftware, input.IndexPath, input.OS));
        }

        /// <summary>
        /// The installed version is valid when the manifest has no installer for this system or
        /// offers no newer version; otherwise UrlInstaller is the installer of the newer one.
        /// </summary>
        public VerificaVersioneSoftwareOutput VerificaVersioneSoftware(VerificaVersioneSoftwareInput input)
        {
            Root.Logger.ScriviLogInformativo("Verifica versione software");
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            // The password is passed on again, besides the settings read with it.
            DistribuzioniSoftware distribuzioni = Root.ApplicazioneData.LeggiDistribuzioniSoftware(configurazioni, input.UrlDistribuzioniSoftware, input.Password);
            // Without the distributions no verdict can be given; the empty output is returned
            // after the error.
            if (distribuzioni == null)
            {
                Root.Logger.ScriviLogErrore("Impossibile leggere le distribuzioni del software");
                return new VerificaVersioneSoftwareOutput();
            }

            // The model starts from the installed version and is valid by default. It stays so
            // when the manifest has no data for this OS.
            var model = new VersioneSoftwareModel { OS = input.OS.DescrizioneOS, Versione = Root.ApplicazioneData.LetturaVersioneSoftware(), VersioneValida = true };
            if (distribuzioni.DatiPresenti(input.OS))
            {
                var (versione, installer, _) = distribuzioni.DatiVersione(input.OS);
                // Both strings are parsed by System.Version, which throws on text it cannot parse.
                // Components are compared in order, for example 1.2.0 against 1.3 is false, so the
                // version is not valid. A missing component counts as lower, so 1.3 against 1.3.0
                // is also false.
                model.VersioneValida = new Version(model.Versione) >= new Version(versione);
                // From here Versione holds the distributed version, not the installed one.
                model.Versione = versione;
                // A relative installer path is resolved against the folder of the distributions
                // URL, and an absolute one is kept as it is.
                model.UrlInstaller = new Uri(new Uri(input.UrlDistribuzioniSoftware), installer).ToString();
            }
            return new VerificaVersioneSoftwareOutput(model);
        }

        public VerificaConnessioneInternetOutput VerificaConnessioneInternet(VerificaConnessioneInternetInput input)
        {
            Root.Logger.ScriviLogInformativo("Verifica connessione internet");
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            return new VerificaConnessioneInternetOutput { ConnessionePresente = Root.RisorseInternetHttpData.VerificaConnessioneInternet(configurazioni, input.UrlDistribuzioniSoftware, input.Password) };
        }

        /// <summary>
        /// The proxy script is downloaded without the proxy of the settings into the folder ScriptProxyPath, under
        /// the name it has in the URL.
        /// </summary>
        public LetturaScriptProxyOutput LetturaScriptProxy(LetturaScriptProxyInput input)
        {
            Root.Logger.ScriviLogInformativo("Lettura script proxy");
            Root.FileSystemData.AssicuraEsistenzaCartella(input.ScriptProxyPath);
            // The file name is the last segment of the URL path, so a URL ending in proxy.pac is
            // saved as proxy.pac inside ScriptProxyPath.
            string percorsoScript = Path.Combine(input.ScriptProxyPath, Path.GetFileName(new Uri(input.ScriptProxyUrl).LocalPath));
            var output = new LetturaScriptProxyOutput();
            // Null is passed in place of the settings, so no configured values reach this
            // download.
            if (Root.RisorseInternetHttpData.ScaricaFileSuDisco(null, input.ScriptProxyUrl, percorsoScript))
            {
                // Set only on success; on failure ScriptProxyPath stays unset and the caller must
                // check it.
                output.ScriptProxyPath = percorsoScript;
            }
            return output;
        }

        public LetturaListaMessaggiOutput LetturaListaMessaggi(LetturaListaMessaggiInput input)
        {
            Root.Logger.ScriviLogInformativo("Lettura lista messaggi");
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            return new LetturaListaMessaggiOutput { ListaMessaggi = Root.ApplicazioneData.LetturaListaMessaggi(configurazioni, input.EndpointUrl, input.IdApplicazione, input.TipoMessaggio, input.Password) };
        }

        public ScaricaNuovaVersioneSoftwareOutput ScaricaNuovaVersioneSoftware(ScaricaNuovaVersioneSoftwareInput input)
        {
            Root.Logger.ScriviLogInformativo("Download nuova versione software");
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            // The path of the downloaded file comes straight from the data layer and is not
            // checked here.
            return new ScaricaNuovaVersioneSoftwareOutput { PercorsoFileScaricato = Root.ApplicazioneData.ScaricaNuovaVersioneSoftware(configurazioni, input.UrlInstallerSoftware, input.PercorsoFileDaScaricare, input.OS) };
        }

        public InstallaNuovaVersioneSoftwareOutput AvviaInstallazioneNuovaVersioneSoftware(InstallaNuovaVersioneSoftwareInput input)
        {
            Root.Logger.ScriviLogInformativo("Avvio installazione nuova versione software");
            // Only the path of the executable is passed; InstallazioneAvviata reports whether the
            // data layer started it.
            return new InstallaNuovaVersioneSoftwareOutput { InstallazioneAvviata = Root.ApplicazioneData.AvviaInstallazioneNuovaVersioneSoftware(input.PercorsoFileEseguibile) };
        }
    }
}
