/*
 * Gives the steps of a run their environment: the settings, the run's folder, cleanup of earlier
 * runs, the declaration flows, and the download and extraction of the controls. Each method first
 * writes its step to the shared Root.Logger. It then calls Root's data objects and builds its
 * output, and it checks Root.Logger.Issues before each step that has a gate.
 * ScaricaControlliDaServizio and EstrazioneControlliDaServizio meet at the zip name from the
 * workspace configuration. DeterminazioneFlussoDenunce stores flows through AmbienteData, and
 * LetturaFlussoDenunce reads flows back through FlagModel.
 */
using ControlliEstesi_DLL.WS_CC;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using System;
using System.IO;
using System.Security.Cryptography;

namespace LANDERIO.Validatore.Services.AmbienteService
{
    /// <summary>
    /// Service facade for the working environment: each method logs its step, calls the data layer
    /// and raises its own error only when no blocking issue was already logged for that step.
    /// </summary>
    public class AmbienteService : IAmbienteService
    {
        public PreparazioneAmbienteDiLavoroOutput PreparazioneAmbienteDiLavoro(PreparazioneAmbienteDiLavoroInput input)
        {
            Root.Logger.ScriviLogInformativo("Preparazione ambiente di lavoro");
            // The data layer receives the base path and the caller's password; a null model is
            // logged here only when no blocking issue is already on record, so a failure the data
            // layer has already logged yields no second error.
            var output = new PreparazioneAmbienteDiLavoroOutput { ConfigurazioniModel = Root.AmbienteData.PreparazioneAmbienteDiLavoro(input.PercorsoApplicazioneBase, input.Password) };
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ConfigurazioniModel == null)
            {
                Root.Logger.ScriviLogErrore("La preparazione dell'ambiente di lavoro non ha restituito alcun valore");
            }
            return output;
        }

        /// <summary>
        /// The run works in a new folder under the base folder, named after its IdFlusso, which the
        /// logger then writes on every row; IdLog 0 reads the latest rows of the run's log.
        /// </summary>
        public AvvioFlussoDiElaborazioneOutput AvvioFlussoDiElaborazione(AvvioFlussoDiElaborazioneInput input)
        {
            // Cleanup runs before the new folder exists, so whatever it removes under the base
            // folder cannot include this run's folder.
            if (!input.IgnoraPuliziaElaborazioniPrecedenti)
            {
                PuliziaElaborazioniPrecedenti(new PuliziaElaborazioniPrecedentiInput(input.PercorsoApplicazioneBase));
            }
            // The IdFlusso is a fresh GUID in its default hyphenated form, so two runs never share
            // a folder name.
            var output = new AvvioFlussoDiElaborazioneOutput { IdFlusso = Guid.NewGuid().ToString(), IdLog = 0 };
            // For a base folder B the run works in B joined with the GUID text, and that folder is
            // created on the next line if missing.
            output.PercorsoDiElaborazione = Path.Combine(input.PercorsoApplicazioneBase, output.IdFlusso);
            Root.FileSystemData.AssicuraEsistenzaCartella(output.PercorsoDiElaborazione);
            // Set before the start message is written, so that message is already tagged with the
            // new run.
            Root.Logger.IdFlusso = output.IdFlusso;
            Root.Logger.ScriviLogInformativo($"Avvio flusso di elaborazione {output.IdFlusso}");
            return output;
        }

        public PuliziaElaborazioniPrecedentiOutput PuliziaElaborazioniPrecedenti(PuliziaElaborazioniPrecedentiInput input)
        {
            Root.Logger.ScriviLogInformativo("Pulizia elaborazioni precedenti");
            // Only CurrentPath is passed on; whatever the data layer does on failure, this method
            // neither checks nor reports it.
            Root.AmbienteData.PuliziaElaborazioniPrecedenti(input.CurrentPath);
            return new PuliziaElaborazioniPrecedentiOutput();
        }

        /// <summary>
        /// The flags found are stored, so that LetturaFlussoDenunce reads them back.
        /// </summary>
        public DeterminazioneFlussoDenunceOutput DeterminazioneFlussoDenunce(DeterminazioneFlussoDenunceInput input)
        {
            Root.Logger.ScriviLogInformativo("Determinazione flusso denunce");
            // The XML is echoed into the output whether or not the later steps run.
            var output = new DeterminazioneFlussoDenunceOutput { FileXML = input.FileXML };
            // The namespace check reports through the logger; a blocking issue there skips both
            // the determination and the persistence below.
            FlagModel.ControllaNamespace(input.FileXML);
            if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                output.FlussiDenunce = FlagModel.DeterminazioneFlussoDenunce(input.FileXML);
            }
            // Null flows skip persistence, and OperazioneEseguita keeps its default false, so the
            // next check logs the error: no blocking issue plus null flows gives one error row.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.FlussiDenunce != null)
            {
                output.OperazioneEseguita = Root.AmbienteData.PersistenzaFlussoDenunce(output.FlussiDenunce);
            }
            // Reached also when persistence returned false without logging a blocking issue
            // itself.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !output.OperazioneEseguita)
            {
                Root.Logger.ScriviLogErrore("La determinazione del flusso denunce non è avvenuta");
            }
            return output;
        }

        public LetturaFlussoDenunceOutput LetturaFlussoDenunce(LetturaFlussoDenunceInput input)
        {
            Root.Logger.ScriviLogInformativo("Lettura flusso denunce");
            // The input carries no data; the flows come back from what the last persistence
            // stored.
            var output = new LetturaFlussoDenunceOutput { FlussiDenunce = FlagModel.LetturaFlussoDenunce() };
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.FlussiDenunce == null)
            {
                Root.Logger.ScriviLogErrore("La lettura del flusso denunce non ha restituito alcun valore");
            }
            return output;
        }

        public ScaricaControlliOutput ScaricaControlli(ScaricaControlliInput input)
        {
            Root.Logger.ScriviLogInformativo("Download controlli");
            // The settings are read with the caller's password and handed to the download; the
            // result of this read is not checked here.
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            // The folder is ControlliPath, while the file goes to PercorsoCompletoControlli, a
            // separate input.
            Root.FileSystemData.AssicuraEsistenzaCartella(input.ControlliPath);
            // A false result is returned to the caller but is not logged as an error.
            return new ScaricaControlliOutput { OperazioneEseguita = Root.RisorseInternetHttpData.ScaricaFileSuDisco(configurazioni, input.ControlliUrl, input.PercorsoCompletoControlli) };
        }

        /// <summary>
        /// The archive of the controls is kept in CartellaControlli; the service sends it again only
        /// when the MD5 (hex) of the archive already there is not that of the current one.
        /// </summary>
        public ScaricaControlliDaServizioOutput ScaricaControlliDaServizio(ScaricaControlliDaServizioInput input)
        {
            Root.Logger.ScriviLogInformativo("Download controlli da servizio");
            var output = new ScaricaControlliDaServizioOutput();
            ConfigurazioniWorkspace configurazioniWorkspace = Root.ApplicazioneData.LetturaConfigurazioniWorkspace();
            ConfigurazioniModel configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            Configurazione configurazione = Root.ApplicazioneData.LetturaConfigurazioni();
            // This is the same path that EstrazioneControlliDaServizio unzips when given the same
            // folder.
            string percorsoZip = Path.Combine(input.CartellaControlli, configurazioniWorkspace.Applicazione_NomeFile_ZipControlliEstesi);
            Root.FileSystemData.AssicuraEsistenzaCartella(input.CartellaControlli);
            // Upper-case hex MD5 of the zip on disk, or null when there is none yet, which tells
            // the service there is nothing to compare against.
            string checkSum = File.Exists(percorsoZip) ? Convert.ToHexString(MD5.HashData(File.ReadAllBytes(percorsoZip))) : null;

            DownloadResponse response = Root.RisorseInternetHttpData.ScaricaControlliDaServizio(configurazioni, configurazione, input.ControlliEndpoint, percorsoZip, configurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, checkSum);
            // Either a null response or a zip still missing afterwards counts as failure, unless a
            // blocking issue was already logged.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && (response == null || !File.Exists(percorsoZip)))
            {
                Root.Logger.ScriviLogErrore("Il download dei controlli non è avvenuto");
            }
            // The timestamp is set whenever a zip is on disk. That can be a zip from an earlier
            // download, even when the error above was logged.
            if (File.Exists(percorsoZip))
            {
                output.TimeStampControlli = File.GetLastWriteTime(percorsoZip);
            }
            return output;
        }

        public EstrazioneControlliOutput EstrazioneControlli(EstrazioneControlliInput input)
        {
            Root.Logger.ScriviLogInformativo("Estrazione controlli");
            var output = new EstrazioneControlliOutput();
            try
            {
                Root.FileSystemData.UnzipControlli(input.PercorsoFileOrigine, input.CartellaDestinazioneControlli);
                // Reached only when the unzip returned without throwing. Any exception is logged
                // and leaves OperazioneEseguita false.
                output.OperazioneEseguita = true;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'estrazione dei controlli", ex);
            }
            return output;
        }

        /// <summary>
        /// In dev mode the controls are copied from the source folder as they are; otherwise the
        /// archive downloaded there by ScaricaControlliDaServizio is extracted.
        /// </summary>
        public EstrazioneControlliDaServizioOutput EstrazioneControlliDaServizio(EstrazioneControlliDaServizioInput input)
        {
            Root.Logger.ScriviLogInformativo("Estrazione controlli da servizio");
            var output = new EstrazioneControlliDaServizioOutput();
            try
            {
                if (input.UsaCartellaFileOrigineModalitaDev)
                {
                    // The folder is copied as it is, with no zip involved.
                    Root.FileSystemData.CopiaCartella(input.CartellaOrigineControlli, input.CartellaDestinazioneControlli, true);
                }
                else
                {
                    // The zip name is read again from the workspace configuration, so it matches
                    // the one ScaricaControlliDaServizio wrote.
                    string nomeZip = Root.ApplicazioneData.LetturaConfigurazioniWorkspace().Applicazione_NomeFile_ZipControlliEstesi;
                    Root.FileSystemData.UnzipControlli(Path.Combine(input.CartellaOrigineControlli, nomeZip), input.CartellaDestinazioneControlli);
                }
                output.OperazioneEseguita = true;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'estrazione dei controlli", ex);
            }
            return output;
        }

        public AnalisiEOttimizzazioneFilesOutput AnalisiEOttimizzazioneFiles(AnalisiEOttimizzazioneFilesInput input)
        {
            Root.Logger.ScriviLogInformativo("Analisi e ottimizzazione files");
            var output = new AnalisiEOttimizzazioneFilesOutput
            {
                ScriptDLL = Root.TrasformazioneData.AnalisiEOttimizzazioneFiles(input.CurrentPath, input.CartellaControlliAttuale, input.WorkFolder, input.FolderDiOrigine, input.Employee, input.XSLTRuntimeDLL)
            };
            // A null ScriptDLL is the only failure checked here. It is logged only when the data
            // layer logged no blocking issue.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ScriptDLL == null)
            {
                Root.Logger.ScriviLogErrore("L'analisi e ottimizzazione dei files non ha restituito alcun valore");
            }
            return output;
        }
    }
}
