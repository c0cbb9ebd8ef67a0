/*
 * Runs a complete validation job. An XML interface file is either given by the caller or built
 * from command-line arguments, then checked against its schema and loaded into the provider's
 * shared model. The environment is prepared, and every XML file in the input folder goes through a
 * fixed processing pipeline. At the end a result XML with messages, outcomes and counters is
 * written. Both public entry points fill the INTERFACE_FILE and INTERFACE_VALIDATION_ERRORS_FILE
 * fields through SetInterfaceFileDeps before calling Start. Start's setup phases run only while
 * the Exit state is still WORKER_InFlow, and each file's steps run only while that file's own
 * return code allows. All phases act on the single provider VP and its IXML model, so their order
 * matters.
 */
using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using LANDERIO.ValidatoreAuto.Commons.Log;
using LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;
using LANDERIO.ValidatoreAuto.Worker.Providers;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker
{
    /// <summary>
    /// Keeps per-run paths in instance fields, so each call to an entry point overwrites the paths
    /// left by an earlier call on the same instance.
    /// </summary>
    internal class FlussoLogico
    {
        /// <summary>
        /// Provider shared by every phase. Its IXML property is the interface model that the entry
        /// points fill, that Start replaces with the restored file, and that is finally stored as
        /// the result XML.
        /// </summary>
        ValidatoreProvider VP = new ValidatoreProvider();

        /// <summary>
        /// Path of the interface XML for this run. Either entry point sets it, and
        /// SetInterfaceFileDeps makes it absolute. Start then uses it for schema validation, for
        /// the restore, as the default input folder, and to drop the interface itself from the list
        /// of input files.
        /// </summary>
        private string INTERFACE_FILE = string.Empty;
        /// <summary>
        /// Derived from INTERFACE_FILE: same folder, base name plus
        /// _ErroriValidazioneInterfaccia.log. For example, interface iface.xml gives
        /// iface_ErroriValidazioneInterfaccia.log beside it. Start writes it only when the
        /// interface fails schema validation.
        /// </summary>
        private string INTERFACE_VALIDATION_ERRORS_FILE = string.Empty;

        /// <summary>
        /// State code meaning no setup phase has failed yet. Every phase block in Start tests it
        /// before running, so the first failure skips all later setup.
        /// </summary>
        private const ProgramExitCodes IN_FLOW = ProgramExitCodes.WORKER_InFlow;
        /// <summary>
        /// Read again on every access from the embedded Config.json resource, taking the top-level
        /// VersioneProtocolloInterfaccia value. Any failure returns an empty string: a missing
        /// resource, invalid JSON, or a missing or non-scalar token. An empty result then fails the
        /// version comparison in Start against any non-empty interface version.
        /// </summary>
        private string VERS_PROT_INTERFACCIA
        {
            get
            {
                var vpi = string.Empty;
                try
                {
                    // The name must match the embedded resource exactly. With no match the stream
                    // is null, the StreamReader constructor throws, and the empty catch below
                    // turns that into an empty result.
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LANDERIO.ValidatoreAuto.Worker.Resources.Config.json"))
                    using (var reader = new StreamReader(stream))
                    {
                        var configContent = reader.ReadToEnd();
                        // SelectToken with a root path reads a top-level property. If the token is
                        // missing or is not a JValue, the as-cast or the Value access fails and
                        // control goes to the catch.
                        vpi = (((Newtonsoft.Json.Linq.JObject.Parse(configContent)).SelectToken("$.VersioneProtocolloInterfaccia")) as Newtonsoft.Json.Linq.JValue).Value.ToString();
                    }
                }
                catch { }
                return vpi;
            }
        }
        /// <summary>
        /// Folder of the entry assembly, not of this library. Start passes it to IsValid together
        /// with the interface path.
        /// </summary>
        private string PERCORSO_APPLICAZIONE
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            }
        }

        /// <summary>
        /// Entry point for an interface XML that already exists on disk. It stores the path,
        /// prepares the validation log path, and makes the interface path absolute. Start runs only
        /// if preparation left the state at WORKER_PreparingInterfaceFlow. Unlike the flat flow,
        /// the interface file is left in place afterwards.
        /// </summary>
        public Exit StartInterfaceFlow(string fileInterfaccia)
        {
            // This starting code also marks success: SetInterfaceFileDeps and the check below read
            // it to tell that preparation went through.
            var state = Exit.Get(ProgramExitCodes.WORKER_PreparingInterfaceFlow);

            try
            {
                INTERFACE_FILE = fileInterfaccia;
                SetInterfaceFileDeps(ref state);
            }
            catch (Exception ex)
            {
                // Any throw during preparation, such as an invalid path, replaces the state, so
                // Start is skipped and this exception exit is returned.
                state = Exit.Get(ProgramExitCodes.ENV_PreparingFlow_Exception, ex);
            }

            if (state.Is(ProgramExitCodes.WORKER_PreparingInterfaceFlow))
            {
                state = Start(new[] { INTERFACE_FILE });
            }

            return state;
        }
        /// <summary>
        /// Questo metodo entry point permette di produrre un File Xml di interfaccia temporaneo e di avviare una elaborazione. Al termine il file temporaneo viene cancellato.
        /// </summary>
        public Exit StartFlatFlow(Parameters.FileDaElaborareArgument fileDaElaborare, Parameters.AmbienteArgument ambiente, Parameters.ProxyArgument proxy)
        {
            // Same marker scheme as the interface flow, with its own preparation code.
            // SetInterfaceFileDeps accepts both codes.
            var state = Exit.Get(ProgramExitCodes.WORKER_PreparingFlatFlow);

            try
            {
                // The name carries the local time to the second, so runs started in different
                // seconds get different files. string.Format only receives the already
                // interpolated string here.
                var tempInterfaceFileName = string.Format($"UniEMensIndivAuto_Reference_{DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss")}.xml");
                // The temporary interface is placed in a Temp subfolder of the provider's work
                // folder, which is created just below when missing.
                INTERFACE_FILE = Path.Combine(VP.ENV_WORK_FOLDER, "Temp", tempInterfaceFileName);
                if (!Directory.Exists(Path.GetDirectoryName(INTERFACE_FILE)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(INTERFACE_FILE));
                }
                // Called once the path is known but before the file exists. It only uses the path:
                // it works out the log path, deletes an older log, and makes the path absolute.
                SetInterfaceFileDeps(ref state);

                if (state.Is(ProgramExitCodes.WORKER_PreparingFlatFlow))
                {
                    // Copies the command-line settings onto the provider's current IXML model.
                    // Each optional path is written only when given, so otherwise the model keeps
                    // the value it already had.
                    VP.IXML.Ambiente.VersioneProtocolloInterfaccia = ambiente.VersioneProtocolloInterfaccia;
                    if (ambiente.PercorsoFileTemporanei != null)
                        VP.IXML.Ambiente.PercorsoFileTemporanei = ambiente.PercorsoFileTemporanei.FullName;
                    if (ambiente.PercorsoOutput != null)
                        VP.IXML.Ambiente.PercorsoOutput = ambiente.PercorsoOutput.FullName;
                    if (ambiente.PercorsoFilesEsito != null)
                        VP.IXML.Ambiente.PercorsoFilesEsito = ambiente.PercorsoFilesEsito.FullName;
                    if (ambiente.PercorsoFileLog != null)
                        VP.IXML.Ambiente.PercorsoFileLog = ambiente.PercorsoFileLog.FullName;
                    if (ambiente.NomeFileLog != null)
                        VP.IXML.Ambiente.NomeFileLog = ambiente.NomeFileLog;
                    // The booleans become the SI/NO constants that the interface model stores;
                    // Start later compares AbilitaForzaturaAutomatica and SeparaPercorsiOutput
                    // against SI.
                    VP.IXML.Ambiente.AbilitaForzaturaAutomatica = ambiente.AbilitaForzaturaAutomatica ? CostantiSINO.SI : CostantiSINO.NO;
                    VP.IXML.Ambiente.SeparaPercorsiOutput = ambiente.SeparaPercorsiOutput ? CostantiSINO.SI : CostantiSINO.NO;
                    // The three argument modes map one to one to ModalitaProxy values. Any other
                    // value leaves Modalita as it was.
                    switch (proxy.Mode)
                    {
                        case Parameters.ProxyModeArgument.no:
                            VP.IXML.Ambiente.ProxyRete.Modalita = ModalitaProxy.Nessuno;
                            break;
                        case Parameters.ProxyModeArgument.system:
                            VP.IXML.Ambiente.ProxyRete.Modalita = ModalitaProxy.Sistema;
                            break;
                        case Parameters.ProxyModeArgument.custom:
                            VP.IXML.Ambiente.ProxyRete.Modalita = ModalitaProxy.Personalizzato;
                            break;
                        default:
                            break;
                    }
                    // Proxy fields are copied as given, nulls included. They are written into the
                    // temporary interface file, which is deleted at the end of this method.
                    VP.IXML.Ambiente.ProxyRete.Protocollo = proxy.Protocol;
                    VP.IXML.Ambiente.ProxyRete.Utente = proxy.User;
                    VP.IXML.Ambiente.ProxyRete.Password = proxy.Pass;
                    VP.IXML.Ambiente.ProxyRete.Dominio = proxy.Domain;
                    VP.IXML.Ambiente.ProxyRete.NomeServer = proxy.Server;
                    VP.IXML.Ambiente.ProxyRete.NumeroPorta = proxy.Port;
                    // When Modalita is null, or is neither listed value, the execution mode
                    // already in the model is kept.
                    if (fileDaElaborare.Modalita != null)
                    {
                        switch (fileDaElaborare.Modalita)
                        {
                            case Parameters.FileDaElaborareModeArgument.esecuzione:
                                VP.IXML.Ambiente.Interface.FileDaElaborare.Modalita = ModalitaEsecuzione.Esecuzione;
                                break;
                            case Parameters.FileDaElaborareModeArgument.prova:
                                VP.IXML.Ambiente.Interface.FileDaElaborare.Modalita = ModalitaEsecuzione.Prova;
                                break;
                            default:
                                break;
                        }
                    }
                    // Percorso is read without a null check. If it is null, the
                    // NullReferenceException is caught below and reported as a preparation
                    // exception.
                    VP.IXML.Ambiente.Interface.FileDaElaborare.Percorso = fileDaElaborare.Percorso.FullName;

                    // Writes the filled model to the temporary path. Start then validates and
                    // restores it exactly like an interface supplied by the caller.
                    VP.IXML.Store(INTERFACE_FILE, VP.IXML);
                }
            }
            catch (Exception ex)
            {
                state = Exit.Get(ProgramExitCodes.ENV_PreparingFlow_Exception, ex);
            }

            if (state.Is(ProgramExitCodes.WORKER_PreparingFlatFlow))
            {
                state = Start(new[] { INTERFACE_FILE });
            }

            // Runs whether or not Start ran, and any failure is ignored. File.Delete does not
            // throw when the file does not exist, so an early preparation failure is harmless
            // here.
            try
            {
                File.Delete(INTERFACE_FILE);
            }
            catch
            {

            }

            return state;
        }

        /// <summary>
        /// Works out the validation log path and tries to delete a log left by an earlier run.
        /// While the state is still one of the two preparation codes, it also turns a relative
        /// INTERFACE_FILE into an absolute one against the current directory. The state is passed
        /// by ref so a failure here can replace it for the caller.
        /// </summary>
        private void SetInterfaceFileDeps(ref Exit state)
        {
            // Computed before the absolute-path step below, so with a relative interface path the
            // log path is relative too and resolves against the same current directory.
            INTERFACE_VALIDATION_ERRORS_FILE = Path.Combine(Path.GetDirectoryName(INTERFACE_FILE), string.Format($"{Path.GetFileNameWithoutExtension(INTERFACE_FILE)}_ErroriValidazioneInterfaccia.log"));
            Logger.Write("Gli errori di validazione del file di interfaccia verranno scritti su " + INTERFACE_VALIDATION_ERRORS_FILE);
            try
            {
                // Without this deletion, a log from an earlier run would stay in place after a
                // clean validation, because Start writes the log only on failure.
                if (File.Exists(INTERFACE_VALIDATION_ERRORS_FILE))
                {
                    File.Delete(INTERFACE_VALIDATION_ERRORS_FILE);
                }
            }
            catch (Exception)
            {
                // Failing to delete the old log is only logged; preparation goes on and the state
                // is unchanged.
                Logger.Write("ATTENZIONE: impossibile eliminare preventivamente il file di log degli errori di validazione interfaccia \"" + INTERFACE_VALIDATION_ERRORS_FILE + "\", probabilmente è in uso.");
            }

            // Both entry points arrive with one of these codes. Any other state skips the
            // absolute-path step.
            if (
                state.Is(ProgramExitCodes.WORKER_PreparingInterfaceFlow) ||
                state.Is(ProgramExitCodes.WORKER_PreparingFlatFlow)
                )
            {
                try
                {
                    // The absolute form matters later: Start compares the full paths returned by
                    // Directory.GetFiles with INTERFACE_FILE to leave the interface out of the
                    // input list.
                    if (!Path.IsPathRooted(INTERFACE_FILE))
                    {
                        INTERFACE_FILE = Path.Combine(Directory.GetCurrentDirectory(), INTERFACE_FILE);
                    }
                }
                catch (Exception)
                {
                    // A failure while checking or combining the path is reported as a malformed
                    // interface, and the caller then skips Start.
                    state = Exit.Get(ProgramExitCodes.ENV_XMLInterface_NotWellFormat);
                }
            }
        }

        /// <summary>
        /// Runs the flow in three stages. First come the setup phases, gated by state. Then a
        /// per-file pipeline, gated by each file's esito.RC. Last comes closing work that runs in
        /// every case and ends by storing the result XML. A setup failure sets a code other than
        /// IN_FLOW and usually also adds an error message to IXML and sets RitornoProgramma to
        /// Errori. Failures inside the loop never change state; they show up only in the counters
        /// and messages.
        /// </summary>
        private Exit Start(string[] args)
        {
            // Starts at IN_FLOW, so the first block always runs. Every later block checks the
            // state again.
            var state = Exit.Get(ProgramExitCodes.WORKER_InFlow);
            // Becomes false only when the interface has no temp path. The end of Start then clears
            // the generated default path before storing the result XML.
            var esistevaPercorsoFileTemporanei = true;
            if (state.Is(IN_FLOW))
            {
                var errori = string.Empty;
                try
                {
                    // IsValid returns the validation messages through the out string. On false,
                    // the messages go to the validation log and the flow stops with
                    // EMV_XMLInterface_NotValid. If the log cannot be written, a different code
                    // carries the messages in the exit itself.
                    if (!VP.IXML.IsValid(INTERFACE_FILE, PERCORSO_APPLICAZIONE, out errori))
                    {
                        try
                        {
                            File.WriteAllText(INTERFACE_VALIDATION_ERRORS_FILE, errori);
                            state = Exit.Get(ProgramExitCodes.EMV_XMLInterface_NotValid, INTERFACE_FILE, "Messaggi di validazione:" + Environment.NewLine + errori + Environment.NewLine);
                        }
                        catch (Exception ex)
                        {
                            state = Exit.Get(ProgramExitCodes.EMV_XMLInterface_UnableToSaveValidation, ex, INTERFACE_VALIDATION_ERRORS_FILE, Environment.NewLine + "Errori:" + Environment.NewLine + errori);
                        }
                    }
                    else
                    {
                        Logger.Write("File di interfaccia valido");
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the validator is kept separate from an invalid file and
                    // gets its own code.
                    state = Exit.Get(ProgramExitCodes.ENV_XMLInterface_UnableToValidate, ex);
                }
            }
            if (state.Is(IN_FLOW))
            {
                // A questo punto posso leggere l'XML
                try
                {
                    // Replaces the provider's model with the one read from disk, so values set on
                    // the old model are dropped. In the flat flow they were already stored into
                    // this file.
                    VP.IXML = VP.IXML.Restore(INTERFACE_FILE);
                    // Sets the links between parts of the model: Ambiente points to its interface,
                    // and both control indexes point to Ambiente. They are set straight after the
                    // restore, before any other phase uses the model.
                    VP.IXML.Ambiente.Interface = VP.IXML;
                    VP.IXML.Ambiente.UniEmensIndex.Ambiente = VP.IXML.Ambiente;
                    VP.IXML.Ambiente.EMensIndex.Ambiente = VP.IXML.Ambiente;

                    // This start time later yields DurataComplessiva and DurataMediaFlussi.
                    VP.IXML.Riepilogo.TimeStampInizio = DateTime.Now;
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, "Interfaccia inizializzata");

                    // Verifico che siano allineate le versioni del protocollo nell'interfaccia e del software landerio
                    if (VERS_PROT_INTERFACCIA != VP.IXML.Ambiente.VersioneProtocolloInterfaccia)
                    {
                        // Exact string comparison between the interface's version and the one from
                        // the embedded config. A mismatch stops the flow; the exit carries the
                        // interface version first and the software version second.
                        state = Exit.Get(ProgramExitCodes.ENV_XMLInterfaceVersionMismatch, VP.IXML.Ambiente.VersioneProtocolloInterfaccia, VERS_PROT_INTERFACCIA);
                    }
                    else
                    {
                        // Initial program result. Later phases may downgrade it to Avvisi or
                        // Errori.
                        VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.OK;
                    }
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_XMLInterface_UnableToInitialize, ex);
                }
            }

            if (state.Is(IN_FLOW))
            {
                var percorsoLavoroTemporaneo = string.Empty;
                try
                {
                    // With no temp path in the interface, the provider's work folder is the
                    // parent; otherwise the configured folder is. In both cases entries created
                    // more than five days ago are deleted first. Then a new subfolder named by a
                    // GUID becomes this run's temp folder, so each run gets its own folder.
                    if (string.IsNullOrEmpty(VP.IXML.Ambiente.PercorsoFileTemporanei))
                    {
                        esistevaPercorsoFileTemporanei = false;
                        percorsoLavoroTemporaneo = VP.ENV_WORK_FOLDER;
                        try
                        {
                            // Only top-level entries are checked, both files and folders; folders
                            // are removed with their contents. The try surrounds the whole loop,
                            // so the first failure ends the cleanup.
                            var directories = Directory.GetFileSystemEntries(percorsoLavoroTemporaneo);
                            foreach (var d in directories)
                            {
                                // Example: an entry created six days ago is earlier than now minus
                                // five days and is deleted; one created four days ago is kept.
                                if (File.GetCreationTime(d) < DateTime.Now.AddDays(-5))
                                {
                                    if (Directory.Exists(d)) Directory.Delete(d, true); else File.Delete(d);
                                }
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            Logger.Write("ATTENZIONE: non è stato possibile cancellare i files delle elaborazioni precedenti perchè non si hanno i permessi necessari per la cartella " + percorsoLavoroTemporaneo);
                        }
                        catch (Exception)
                        {
                            Logger.Write("ATTENZIONE: non è stato possibile cancellare i files delle elaborazioni precedenti nella cartella " + percorsoLavoroTemporaneo);
                        }
                        // From here on PercorsoFileTemporanei holds the generated path, which
                        // every later phase reads. Because esistevaPercorsoFileTemporanei is
                        // false, it is cleared again before the result XML is stored.
                        VP.IXML.Ambiente.PercorsoFileTemporanei = Path.Combine(percorsoLavoroTemporaneo, Guid.NewGuid().ToString());
                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, string.Format($"In assenza di un percorso specifico per i file temporanei, si assume quello predefinito."));
                    }
                    else
                    {
                        try
                        {
                            // If the configured folder does not exist yet, GetFileSystemEntries
                            // throws DirectoryNotFoundException. The general catch only logs it,
                            // and CreateDirectory below creates the full path.
                            var directories = Directory.GetFileSystemEntries(VP.IXML.Ambiente.PercorsoFileTemporanei);
                            foreach (var d in directories)
                            {
                                if (File.GetCreationTime(d) < DateTime.Now.AddDays(-5))
                                {
                                    if (Directory.Exists(d)) Directory.Delete(d, true); else File.Delete(d);
                                }
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            Logger.Write("ATTENZIONE: non è stato possibile cancellare i files delle elaborazioni precedenti perchè non si hanno i permessi necessari per la cartella " + VP.IXML.Ambiente.PercorsoFileTemporanei);
                        }
                        catch (Exception)
                        {
                            Logger.Write("ATTENZIONE: non è stato possibile cancellare i files delle elaborazioni precedenti nella cartella " + VP.IXML.Ambiente.PercorsoFileTemporanei);
                        }
                        // In this branch the flag stays true, so the path with its GUID subfolder
                        // is kept in the stored result XML.
                        VP.IXML.Ambiente.PercorsoFileTemporanei = Path.Combine(VP.IXML.Ambiente.PercorsoFileTemporanei, Guid.NewGuid().ToString());
                    }

                    // CreateDirectory also creates missing parents and does nothing if the folder
                    // exists. The Exists check after it picks the error code according to whether
                    // the parent was the default or the configured folder.
                    Directory.CreateDirectory(VP.IXML.Ambiente.PercorsoFileTemporanei);
                    if (!Directory.Exists(VP.IXML.Ambiente.PercorsoFileTemporanei))
                    {
                        if (!esistevaPercorsoFileTemporanei)
                            state = Exit.Get(ProgramExitCodes.ENV_WorkFolder_UnableToCreateDefault, VP.IXML.Ambiente.PercorsoFileTemporanei);
                        else
                            state = Exit.Get(ProgramExitCodes.ENV_WorkFolder_UnableToCreateCustom, VP.IXML.Ambiente.PercorsoFileTemporanei);

                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                        VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                    }
                    else
                    {
                        Logger.Write("Percorso di lavoro: " + VP.IXML.Ambiente.PercorsoFileTemporanei);
                    }
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_WorkFolder_CreateException, ex);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                }
            }
            // A temp folder that cannot be written stops the flow before the provider is
            // initialized.
            if (state.Is(IN_FLOW) && !Models.XmlInterface.Ambiente.IsDirectoryWritable(VP.IXML.Ambiente.PercorsoFileTemporanei))
            {
                state = Exit.Get(ProgramExitCodes.ENV_WorkFolder_PermissionDenied, VP.IXML.Ambiente.PercorsoFileTemporanei);
                VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
            }
            if (state.Is(IN_FLOW))
            {
                try
                {
                    Logger.Write("Inizializzo provider di validazione");
                    // Gives the provider the temp folder, the result folder, the log folder and
                    // the log file name. Every later VP call in this method runs after this one.
                    VP.Inizializza(VP.IXML.Ambiente.PercorsoFileTemporanei, VP.IXML.Ambiente.PercorsoFilesEsito, VP.IXML.Ambiente.PercorsoFileLog, VP.IXML.Ambiente.NomeFileLog);
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_WorkFolder_UnableToPrepareAny, ex, VP.IXML.Ambiente.PercorsoFileTemporanei);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                }
            }
            if (state.Is(IN_FLOW))
            {
                try
                {
                    Logger.Write("Preparazione ambiente di lavoro");
                    VP.PreparazioneAmbienteDiLavoro();
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_WorkFolder_UnableToPrepare, ex);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                }
            }
            if (state.Is(IN_FLOW))
            {
                try
                {
                    Logger.Write("Controllo sulla versione del software");
                    // A false result stops the flow with Errori but adds no message to IXML,
                    // unlike the exception path below.
                    var swver = VP.VerificaVersioneSoftware();
                    if (!swver)
                    {
                        state = Exit.Get(ProgramExitCodes.ENV_Distro_OutOfDate);
                        VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                    }
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_Distro_UnableToCheck, ex);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                }
            }
            if (state.Is(IN_FLOW))
            {
                try
                {
                    Logger.Write("Gestione proxy di rete e controllo connessione internet");
                    // Network problems only count as warnings. A failed proxy setup, a failed
                    // connection check or an exception here never changes state, so the flow goes
                    // on and only RitornoProgramma becomes Avvisi.
                    Boolean proxyResp = VP.PersistenzaImpostazioniApplicazione(VP.IXML.Ambiente.ProxyRete);
                    if (!proxyResp)
                    {
                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, "Non è stato possibile mpostare i parametri di connessione: si tenta comunque l'elaborazione. Verificare il contenuto del nodo <ProxyRete>.");
                        VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Avvisi;
                    }
                    var connected = VP.VerificaConnessioneInternet();
                    if (!connected)
                    {
                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, "Non è stato possibile stabilire una connessione ad internet, se necessario impostare correttamente il proxy di rete per la connessione a Internet: si tenta comunque l'elaborazione. Verificare il contenuto del nodo <ProxyRete>.");
                        VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Avvisi;
                    }
                }
                catch (Exception ex)
                {
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, "Non è stato possibile stabilire una connessione ad internet, se necessario impostare correttamente il proxy di rete per la connessione a Internet: si tenta comunque l'elaborazione. Verificare il contenuto del nodo <ProxyRete>. l'errore riscontrato è: " + ex.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Avvisi;

                }
            }
            if (state.Is(IN_FLOW))
            {
                try
                {
                    Logger.Write("Download Controlli LANDERIO");
                    // Download comes before extraction in the block below, and a failure in either
                    // stops the flow before any file is listed.
                    VP.ScaricaControlli();
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_Controls_UnableToDownload, ex);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                }
            }

            if (state.Is(IN_FLOW))
            {
                try
                {
                    Logger.Write("Estrazione Controlli LANDERIO");
                    VP.EstrazioneControlli();
                }
                catch (Exception ex)
                {
                    state = Exit.Get(ProgramExitCodes.ENV_Controls_UnableToExtract, ex);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, state.Message);
                    VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                }
            }

            // Records that the input folder fell back to the interface folder, so the end of Start
            // can clear it before storing the result XML.
            var percorsoDefaultFlagged = false;
            //Determino la lista di files da elaborare
            var files = new List<FileElaborazione>();
            if (state.Is(IN_FLOW))
            {

                if (string.IsNullOrEmpty(VP.IXML.FileDaElaborare.Percorso))
                {
                    percorsoDefaultFlagged = true;
                    // With no input folder set, the folder of the absolute INTERFACE_FILE is used,
                    // so the interface and the data files sit side by side.
                    VP.IXML.FileDaElaborare.Percorso = Path.GetDirectoryName(INTERFACE_FILE);
                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, $"In assenza di un percorso specifico per i file da elaborare, si assume quello contenente il file di interfaccia XML.");
                }
                // Lists *.xml in the top folder only, removes the interface by full-path equality,
                // and numbers the rest from zero. Example: a folder with iface.xml (the
                // interface), a.xml and b.xml gives a.xml with index 0 and b.xml with index 1. A
                // three-letter extension pattern can also match longer extensions such as .xmlx,
                // so the loop checks the extension again.
                files = Directory.GetFiles(VP.IXML.FileDaElaborare.Percorso, "*.xml", SearchOption.TopDirectoryOnly).Where(f => f != INTERFACE_FILE).Select((d, i) => new FileElaborazione() { Nome = Path.GetFileName(d), Percorso = d, Indice = i }).ToList();
                // Counts every listed file, including the ones that are later excluded or
                // discarded; the final OK test compares other counters against this one.
                VP.IXML.Riepilogo.FlussiDaElaborare = files.Count();
                // Lowercased and split on '|'. For example, 'A.xml|b.XML' gives a.xml and b.xml,
                // which are matched against lowercased file names. Eccezioni must be non-null
                // here, since this line is outside the per-file try.
                var listaEccezioni = VP.IXML.FileDaElaborare.Eccezioni.ToLower().Split('|');
                Logger.Write($"Flussi da elaborare {VP.IXML.Riepilogo.FlussiDaElaborare}");
                //Ciclo i files da elaborare
                foreach (var fileDaElaborare in files)
                {
                    // Per-file try: an exception that no step catches is recorded and counted, and
                    // the loop moves on to the next file.
                    try
                    {
                        Logger.WriteBreak();
                        Logger.Write("Elaboro file " + fileDaElaborare.Percorso);
                        Logger.WriteBreak();

                        // Matches on the bare lowercased file name. Excluded files add to
                        // FlussiEsclusi and are never processed.
                        if (!listaEccezioni.Contains(Path.GetFileName(fileDaElaborare.Percorso).ToLower()))
                        {
                            Logger.Write(fileDaElaborare.Nome + " > Controllo estensione file");
                            // Files whose extension is not .xml in any letter case are skipped
                            // silently: no message and no counter.
                            if (string.Compare(Path.GetExtension(fileDaElaborare.Percorso), ".xml", true) == 0)
                            {
                                // Compares file names only, ignoring case. A file in the input
                                // folder that has the interface's name is discarded with a warning
                                // even when the interface itself sits in another folder.
                                if (!Path.GetFileName(fileDaElaborare.Percorso).Equals(Path.GetFileName(INTERFACE_FILE), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // The current input path is kept on the shared model; it is
                                    // reset to null after the loop.
                                    VP.IXML.Ambiente.File_UNIEMENSInputFilePath = fileDaElaborare.Percorso;

                                    // Compongo EsitoElaborazione
                                    var esito = new EsitoElaborazione();
                                    esito.NomeFile = Path.GetFileName(VP.IXML.Ambiente.File_UNIEMENSInputFilePath);
                                    esito.PercorsoCompletoFileElaborato = fileDaElaborare.Percorso;
                                    // RC starts at OK. Each later step runs only while RC is OK or
                                    // Avvisi, and from the receipt stage onwards also
                                    // OKConForzatura. A failed step sets ErroriApplicativi, which
                                    // skips every later step up to the error-report block. The
                                    // first two steps only add a message and set RitornoProgramma,
                                    // leaving RC as it is, so processing continues after them.
                                    esito.RC = CodiciRitorno.OK;

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Avvio flusso di elaborazione");
                                            // The returned path is recorded on the file entry as
                                            // PercorsoTemporaneo.
                                            fileDaElaborare.PercorsoTemporaneo = VP.AvvioFlussoDiElaborazione(VP.IXML.Ambiente.PercorsoFileTemporanei);
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Non è stato possibile completare l-avvio del flusso di lavoro.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Lettura indice controlli Emens/UniEmens");
                                            // Both control indexes are read again for each file,
                                            // and each restored index gets its link to Ambiente
                                            // again, as after the initial restore.
                                            VP.IXML.Ambiente.EMensIndex = Models.XmlInterface.Index.Restore(VP.LetturaVFileIndexEmens());
                                            VP.IXML.Ambiente.EMensIndex.Ambiente = VP.IXML.Ambiente;
                                            VP.IXML.Ambiente.UniEmensIndex = Models.XmlInterface.Index.Restore(VP.LetturaVFileIndexUniEmens());
                                            VP.IXML.Ambiente.UniEmensIndex.Ambiente = VP.IXML.Ambiente;
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Non è stato possibile leggere il file Index dei controlli Emens o UniEmens{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.Message}");
                                            VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Determinazione flussi denunce");
                                            // An exception here is reported as the input not being
                                            // valid XML and marks the file with ErroriApplicativi.
                                            VP.DeterminazioneFlussoDenunce(VP.IXML.Ambiente.File_UNIEMENSInputFilePath);
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Il file da elaborare {VP.IXML.Ambiente.File_UNIEMENSInputFilePath} non sembra essere in formato XML valido.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Analisi e ottimizzazione files");
                                            VP.AnalisiEOttimizzazioneFiles();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > La fase di analisi e ottimizzazione del file da elaborare {VP.IXML.Ambiente.File_UNIEMENSInputFilePath} non è andata a buon fine.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    var fileOttimizzato = string.Empty;
                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Trasformazione TCTL");
                                            VP.TrasformazioneTCTL();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > La fase preliminare di trasformazione TCTL non è andata a buon fine.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Validazione Schema di IN");
                                            var inValidationOut = default(Validatore.Services.ControlliService.IO.ValidazioneSchemaINOutput);
                                            // Returns false with the details in the out parameter.
                                            // Failure counts the file as invalid, stores the
                                            // details on esito and sets ErroriBloccanti. That
                                            // skips the remaining steps and leads to the
                                            // error-report block.
                                            var schemaIN = VP.ValidazioneSchemaIN(out inValidationOut);
                                            if (schemaIN)
                                            {
                                                Logger.Write(fileDaElaborare.Nome + " > Validazione Schema di IN passata con successo");
                                                VP.IXML.Ambiente.File_ValidatedFilePath = fileOttimizzato;
                                            }
                                            else
                                            {
                                                esito.ErroriValidazione.RestoreValidazioneIN(inValidationOut);
                                                VP.IXML.Riepilogo.FlussiNonValidi += 1;
                                                VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, fileDaElaborare.Nome + " > Non è stato possibile validare il file di input nei confronti dello \"Schema di IN\": l'elaborazione non può continuare.");
                                                VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, "Errori di validazione: " + esito.ErroriValidazioneAsString);
                                                esito.RC = CodiciRitorno.ErroriBloccanti;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, fileDaElaborare.Nome + " > Validazione Schema di IN eccezione:");
                                            // DumpException adds each inner exception after the
                                            // outer one in a single message.
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, DumpException(ex));
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Recupero Caratteristiche Contributive");
                                            VP.PrelevamentoCC();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Non è stato possibile recuperare le Caratteristiche Contributive e/o validare l'Anagrafica Aziendale: l'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Creo i file CSV di export delle CC");
                                            VP.EsportazioneCsvCC();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la creazione dei file di export delle Caratteristiche Contributive per \"{esito.NomeFile}\": l'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Eseguo verifica controlli estesi");
                                            // The returned path of the extended-checks log is
                                            // stored in File_LOGPath; the next step reads it to
                                            // fill esito.EsitoControlliEstesi.
                                            VP.IXML.Ambiente.File_LOGPath = VP.VerificaControlliEstesi();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la verifica dei controlli estesi: l'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Lettura errori semantici (controlli estesi)");
                                            var erroriSemanticiOutput = default(Validatore.Services.ControlliService.IO.LetturaErroriSemanticiOutput);
                                            // The out list sets RC by its highest severity: any 3
                                            // gives ErroriBloccanti, otherwise any 2 gives
                                            // ErroriForzabili, otherwise any 1 gives Avvisi.
                                            // Example: severities 1 and 2 give ErroriForzabili. If
                                            // errors are reported but the list has none of 1, 2 or
                                            // 3, RC keeps its earlier value.
                                            var erroriPresenti = VP.LetturaErroriSemantici(out erroriSemanticiOutput);
                                            if (!erroriPresenti)
                                            {
                                                Logger.Write(fileDaElaborare.Nome + " > Non sono stati riscontrati errori o avvisi semantici (controlli estesi)");
                                                // Sets RC back to OK explicitly when no semantic
                                                // errors or warnings are found.
                                                esito.RC = CodiciRitorno.OK;
                                            }
                                            else
                                            {
                                                if (File.Exists(VP.IXML.Ambiente.File_LOGPath))
                                                {
                                                    esito.EsitoControlliEstesi.Restore(VP.IXML.Ambiente.File_LOGPath);
                                                    // The log file exists but the output has no list, so
                                                    // the severity cannot be told; this is treated as an
                                                    // application error.
                                                    if (erroriSemanticiOutput.ListaErrori == null)
                                                    {
                                                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, fileDaElaborare.Nome + " > La fase dei Controlli Estesi è terminata con avvisi o errori, ma il relativo file di esito non è stato trovato: l'elaborazione non può continuare.");
                                                        esito.RC = CodiciRitorno.ErroriApplicativi;
                                                    }
                                                    else if (erroriSemanticiOutput.ListaErrori.Any(item => item.Gravita == 3))
                                                    {
                                                        Logger.Write(fileDaElaborare.Nome + " > Trovati errori semantici bloccanti (controlli estesi)");
                                                        esito.RC = CodiciRitorno.ErroriBloccanti;
                                                    }
                                                    else if (erroriSemanticiOutput.ListaErrori.Any(item => item.Gravita == 2))
                                                    {
                                                        Logger.Write(fileDaElaborare.Nome + " > Trovati errori semantici forzabili (controlli estesi)");
                                                        esito.RC = CodiciRitorno.ErroriForzabili;
                                                    }
                                                    else if (erroriSemanticiOutput.ListaErrori.Any(item => item.Gravita == 1))
                                                    {
                                                        Logger.Write(fileDaElaborare.Nome + " > Trovati avvisi (controlli estesi)");
                                                        esito.RC = CodiciRitorno.Avvisi;
                                                    }
                                                }
                                                else
                                                {
                                                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > La fase dei Controlli Estesi è terminata con avvisi o errori, ma il relativo file di esito non è stato trovato: l'elaborazione non può continuare.");
                                                    esito.RC = CodiciRitorno.ErroriApplicativi;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la lettura errori semantici: l'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    // Only ErroriForzabili gets here. If automatic forcing is off
                                    // or fails, RC stays ErroriForzabili, which skips the receipt
                                    // steps and leads to the error report. Success sets
                                    // OKConForzatura, which the following gates accept.
                                    if (esito.RC == CodiciRitorno.ErroriForzabili)
                                    {
                                        try
                                        {
                                            Logger.Write($"{fileDaElaborare.Nome} > Gestione Errori Forzabili: eseguo forzatura automatica? {VP.IXML.Ambiente.AbilitaForzaturaAutomatica}");
                                            if (VP.IXML.Ambiente.AbilitaForzaturaAutomatica == CostantiSINO.SI)
                                            {
                                                if (VP.ForzaturaErroriSemantici())
                                                {
                                                    Logger.Write(fileDaElaborare.Nome + " > Forzatura eseguita con successo");
                                                    esito.RC = CodiciRitorno.OKConForzatura;
                                                }
                                                else
                                                {
                                                    Logger.Write(fileDaElaborare.Nome + " > Forzatura non riuscita");
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la forzatura per \"{esito.NomeFile}\": l'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    // From here the gates also accept OKConForzatura. The receipt
                                    // is built in a fixed order: replace, envelope, envelope
                                    // validation, counters, normalization, OUT schema, namespaces,
                                    // compression, enrichment, encoding and distinta log.
                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        Logger.Write(fileDaElaborare.Nome + " > Generazione della ricevuta");
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Esecuzione Replace");
                                            VP.EsecuzioneReplace();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la operazioni preliminari di generazione della ricevuta. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Generazione envelope");
                                            VP.GenerazioneEnvelope();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante generazione envelope. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Validazione envelope");
                                            VP.ValidazioneEnvelope();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la validazione envelope. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Aggiunta contatori");
                                            VP.AggiuntaContatori();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante l'aggiunta dei contatori. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Normalizzazione");
                                            VP.Normalizzazione();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la normalizzazione. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Validazione schema OUT");
                                            // Unlike the IN schema, an OUT schema failure does not
                                            // block. The file is counted as invalid, RC becomes
                                            // Avvisi and the remaining steps still run. Because
                                            // Avvisi replaces any earlier OKConForzatura, such a
                                            // file is then counted as correct rather than forced.
                                            var schemaVal = VP.ValidazioneSchemaOUT(out var outOutputValidazioneDati);
                                            if (!schemaVal)
                                            {
                                                esito.ErroriValidazione.RestoreValidazioneOUT(outOutputValidazioneDati);
                                                VP.IXML.Riepilogo.FlussiNonValidi += 1;
                                                VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, fileDaElaborare.Nome + " > Non è stato possibile validare il file elaborato nei confronti dello \"Schema di OUT\". L'elaborazione continua.");
                                                VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, "Errori di validazione: " + esito.ErroriValidazioneAsString);
                                                esito.RC = CodiciRitorno.Avvisi;
                                            }
                                            else
                                            {
                                                Logger.Write(fileDaElaborare.Nome + " > Validazione schema OUT eseguita con successo");
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Non è stato possibile validare il file elaborato nei confronti dello \"Schema di OUT\". L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Aggiunta namespaces");
                                            VP.AggiuntaNamespaces();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante l'aggiunta namespaces. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Compressione file elaborato");
                                            VP.CompressioneFileElaborato();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la compressione degli elementi di elaborati. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Arricchimento ricevuta");
                                            VP.ArricchimentoRicevuta();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante l'arricchimento della ricevuta. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Codifica ricevuta");
                                            // CodificaRicevuta returns the receipt file path. It
                                            // is kept on esito and rewritten once the files are
                                            // saved to the output folder.
                                            esito.FileUniEM = VP.CodificaRicevuta();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante la codifica della ricevuta. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Generazione log distinta");
                                            VP.VisualizzaLogDistinta();
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante il savataggio della log distinta. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    // Salvataggio files nella cartella di OUTPUT
                                    var pathoutput = string.Empty;
                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Imposto percorso output");
                                            pathoutput = string.Empty;
                                            // Output folder: PercorsoOutput if set, otherwise the
                                            // input folder. With SeparaPercorsiOutput set to SI, a
                                            // subfolder named after the input file without its
                                            // extension is added; for example, output folder out
                                            // and input a.xml give out\a.
                                            if (!string.IsNullOrWhiteSpace(VP.IXML.Ambiente.PercorsoOutput))
                                            {
                                                VP.IXML.Ambiente.EnsureFolder(VP.IXML.Ambiente.PercorsoOutput, false);
                                                pathoutput = VP.IXML.Ambiente.PercorsoOutput;
                                            }
                                            else
                                            {
                                                pathoutput = VP.IXML.FileDaElaborare.Percorso;
                                            }
                                            if (VP.IXML.Ambiente.SeparaPercorsiOutput == CostantiSINO.SI)
                                            {
                                                pathoutput = Path.Combine(pathoutput, Path.GetFileNameWithoutExtension(esito.NomeFile));
                                                VP.IXML.Ambiente.EnsureFolder(pathoutput, true);
                                            }
                                            // A final existence check covers a folder that
                                            // EnsureFolder did not create. It marks both this file
                                            // and the program result as failed.
                                            if (!Directory.Exists(pathoutput))
                                            {
                                                VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, fileDaElaborare.Nome + " > Si è verificato un errore durante l'impostazione del percorso di output per \"" + esito.NomeFile + "\". L'elaborazione non può continuare.");
                                                VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                                                esito.RC = CodiciRitorno.ErroriApplicativi;
                                            }
                                            else
                                            {
                                                Logger.Write(fileDaElaborare.Nome + " > Percorso output: " + pathoutput);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante l'impostazione del percorso di output per \"{esito.NomeFile}\".{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            VP.IXML.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    if (esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.OKConForzatura || esito.RC == CodiciRitorno.Avvisi)
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Salvataggio files nel percorso di output");
                                            // After the save, FileUniEM points to the receipt's
                                            // copy: the output folder plus the file name of the
                                            // path returned by CodificaRicevuta.
                                            VP.SalvaFilesInCartellaOutput(pathoutput);
                                            esito.FileUniEM = pathoutput + Path.DirectorySeparatorChar.ToString() + Path.GetFileName(esito.FileUniEM);
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante il savataggio della log distinta. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    // Error reports are produced only for forceable or blocking
                                    // errors. They go to PercorsoFilesEsito, or to an "esito"
                                    // folder under PercorsoOutput (or the input folder, as the other
                                    // outputs) when that is not set.
                                    if (
                                            esito.RC == CodiciRitorno.ErroriForzabili ||
                                            esito.RC == CodiciRitorno.ErroriBloccanti
                                            )
                                    {
                                        try
                                        {
                                            Logger.Write(fileDaElaborare.Nome + " > Salvataggio Excel e PDF degli errori");
                                            // Example: with PercorsoFilesEsito empty and
                                            // PercorsoOutput set to out, the reports go to
                                            // out\esito, joined with the platform's directory
                                            // separator.
                                            var percorso = string.IsNullOrWhiteSpace(VP.IXML.Ambiente.PercorsoFilesEsito) ? (string.IsNullOrWhiteSpace(VP.IXML.Ambiente.PercorsoOutput) ? VP.IXML.FileDaElaborare.Percorso : VP.IXML.Ambiente.PercorsoOutput) + Path.DirectorySeparatorChar.ToString() + "esito" : VP.IXML.Ambiente.PercorsoFilesEsito;
                                            VP.SalvaExcelPDFErrori(percorso);
                                        }
                                        catch (Exception ex)
                                        {
                                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"{fileDaElaborare.Nome} > Si è verificato un errore durante il savataggio dei file Excel e PDF degli errori. L'elaborazione non può continuare.{Environment.NewLine}Dettagli dell'errore:{Environment.NewLine}{ex.ToString()}");
                                            esito.RC = CodiciRitorno.ErroriApplicativi;
                                        }
                                    }

                                    Logger.Write(fileDaElaborare.Nome + " > Consolido l'esito dell'elaborazione");
                                    // Every file that reaches this point adds one esito and one
                                    // FlussiElaborati, and its RC adds to at most one outcome
                                    // counter. Avvisi counts as correct, while OKConForzatura
                                    // counts only as forced.
                                    VP.IXML.EsitiElaborazione.Add(esito);
                                    VP.IXML.Riepilogo.FlussiElaborati += 1;
                                    VP.IXML.Riepilogo.FlussiElaboratiCorrettamente += esito.RC == CodiciRitorno.OK || esito.RC == CodiciRitorno.Avvisi ? 1 : 0;
                                    VP.IXML.Riepilogo.FlussiConErroriBloccanti += esito.RC == CodiciRitorno.ErroriBloccanti ? 1 : 0;
                                    VP.IXML.Riepilogo.FlussiConErroriForzabili += esito.RC == CodiciRitorno.ErroriForzabili ? 1 : 0;
                                    VP.IXML.Riepilogo.FlussiConErroriApplicativi += esito.RC == CodiciRitorno.ErroriApplicativi ? 1 : 0;
                                    VP.IXML.Riepilogo.FlussiForzati += esito.RC == CodiciRitorno.OKConForzatura ? 1 : 0;
                                    Logger.Write(fileDaElaborare.Nome + " > Elaborazione Terminata");
                                }
                                else
                                {
                                    // A discarded file with the interface's name adds to no
                                    // counter; only the warning records it.
                                    VP.IXML.Ambiente.File_UNIEMENSInputFilePath = fileDaElaborare.Percorso;
                                    VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, $"Il file {VP.IXML.Ambiente.File_UNIEMENSInputFilePath}, presente nel percorso di elaborazione {VP.IXML.FileDaElaborare.Percorso}, è stato scartato in quanto corrisponde al file di interfaccia");
                                }
                            }
                        }
                        else
                        {
                            // Counted here, so the summary shows excluded files separately from
                            // processed ones.
                            VP.IXML.Riepilogo.FlussiEsclusi += 1;
                            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, $"Il file {fileDaElaborare.Percorso}, presente nel percorso di elaborazione {VP.IXML.FileDaElaborare.Percorso}, è stato scartato in quanto specificato nelle Eccezioni");
                        }
                    }
                    catch (InvalidDataException ex)
                    {
                        // InvalidDataException counts as a blocking error and any other exception
                        // as an application error. Neither adds an esito or a FlussiElaborati.
                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, ex.Message);
                        VP.IXML.Riepilogo.FlussiConErroriBloccanti += 1;
                    }
                    catch (Exception ex)
                    {
                        VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, $"Si è verificato un errore non previsto durante l'elaborazione del file \"{fileDaElaborare.Nome}\": {DumpException(ex)}");
                        VP.IXML.Riepilogo.FlussiConErroriApplicativi += 1;
                    }
                }
                VP.IXML.Ambiente.File_UNIEMENSInputFilePath = null;
            }

            // Runs in every case, including after a setup failure. Any error here is swallowed, so
            // the result XML below is still written.
            try
            {
                // The output folder is made here too, for runs in which no file reached the output
                // save: the log copy and the result XML below are written into it.
                if (!string.IsNullOrWhiteSpace(VP.IXML.Ambiente.PercorsoOutput)) Directory.CreateDirectory(VP.IXML.Ambiente.PercorsoOutput);
                // Connections are closed before the extracted controls are deleted. The DB log
                // then goes to the output folder, or to the input folder when no output folder is
                // set.
                VP.ChiudiConnessioni();
                VP.EliminaControlli();
                VP.SalvaLogDB(string.IsNullOrWhiteSpace(VP.IXML.Ambiente.PercorsoOutput) ? VP.IXML.FileDaElaborare.Percorso : VP.IXML.Ambiente.PercorsoOutput);
            }
            catch { }

            Logger.WriteBreak();
            VP.IXML.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, "Flusso terminato");
            VP.IXML.Riepilogo.TimeStampFine = DateTime.Now;
            // TimeSpan's default text; for example, ninety and a half seconds prints as
            // 00:01:30.5000000.
            VP.IXML.Riepilogo.DurataComplessiva = (VP.IXML.Riepilogo.TimeStampFine - VP.IXML.Riepilogo.TimeStampInizio).ToString();
            try
            {
                // Average over the listed files; for example, 90000 ms over 3 files gives 30000
                // ms, printed as 00:00:30. With zero files, the double division gives a value
                // FromMilliseconds rejects. The empty catch absorbs that, and DurataMediaFlussi
                // keeps its earlier value.
                VP.IXML.Riepilogo.DurataMediaFlussi = TimeSpan.FromMilliseconds((VP.IXML.Riepilogo.TimeStampFine - VP.IXML.Riepilogo.TimeStampInizio).TotalMilliseconds / VP.IXML.Riepilogo.FlussiDaElaborare).ToString();
            }
            catch { }

            // Clears the defaulted input folder and the generated default temp folder, so the
            // stored result XML holds only the paths the interface gave.
            if (percorsoDefaultFlagged)
            {
                VP.IXML.FileDaElaborare.Percorso = null;
            }
            if (!esistevaPercorsoFileTemporanei)
            {
                VP.IXML.Ambiente.PercorsoFileTemporanei = null;
            }
            // Result file location: the output folder, else the input folder, else the interface
            // folder. The name carries the local time in day-month-year order. This runs after the
            // clearing above, so a defaulted input folder gives way to the interface folder, which
            // is the same folder.
            var outputPath = Path.Combine(!string.IsNullOrWhiteSpace(VP.IXML.Ambiente.PercorsoOutput) ? VP.IXML.Ambiente.PercorsoOutput : !string.IsNullOrWhiteSpace(VP.IXML.FileDaElaborare.Percorso) ? VP.IXML.FileDaElaborare.Percorso : Path.GetDirectoryName(INTERFACE_FILE), string.Format($"Elaborazione_{DateTime.Now.ToString("dd-MM-yyyy-hh-mm-ss")}_Output.xml"));
            // Stored in every case, with the messages, outcomes and counters. The same path is
            // passed in the alerts exit below.
            VP.IXML.Store(outputPath, VP.IXML);

            // The summary is logged only when at least one file was listed.
            if (files.Count > 0)
            {
                Logger.WriteBreak();
                Logger.Write("Riepilogo flussi:");
                Logger.Write($"Da elaborare: {VP.IXML.Riepilogo.FlussiDaElaborare}");
                Logger.Write($"Elaborati: {VP.IXML.Riepilogo.FlussiElaborati}");
                Logger.Write($"Elaborati correttamente: {VP.IXML.Riepilogo.FlussiElaboratiCorrettamente}");
                // With automatic forcing on, the forced count is shown; otherwise the count of
                // files left with forceable errors.
                if (VP.IXML.Ambiente.AbilitaForzaturaAutomatica == CostantiSINO.SI)
                {
                    Logger.Write($"Forzati: {VP.IXML.Riepilogo.FlussiForzati}");
                }
                else
                {
                    Logger.Write($"Con errori forzabili: {VP.IXML.Riepilogo.FlussiConErroriForzabili}");
                }
                Logger.Write($"Con errori bloccanti: {VP.IXML.Riepilogo.FlussiConErroriBloccanti}");
                Logger.Write($"Non validi: {VP.IXML.Riepilogo.FlussiNonValidi}");
                Logger.Write($"Esclusi: {VP.IXML.Riepilogo.FlussiEsclusi}");
                Logger.WriteBreak();
            }
            if (state.Is(IN_FLOW))
            {
                // Full success requires every listed file to be processed and counted as correct.
                // Example: 3 listed, 3 processed, 2 correct gives OK_WithAlerts with the result
                // path. Any excluded or discarded file makes the counts differ, and zero files
                // gives plain OK.
                if (VP.IXML.Riepilogo.FlussiDaElaborare == VP.IXML.Riepilogo.FlussiElaborati && VP.IXML.Riepilogo.FlussiDaElaborare == VP.IXML.Riepilogo.FlussiElaboratiCorrettamente)
                {
                    state = Exit.Get(ProgramExitCodes.WORKER_Elaboration_OK);
                }
                else
                {
                    state = Exit.Get(ProgramExitCodes.WORKER_Elaboration_OK_WithAlerts, outputPath);
                }
            }
            return state;
        }
        /// <summary>
        /// Starts from ex.ToString() and appends each inner exception's ToString behind a dashed
        /// separator, following InnerException until it is null.
        /// </summary>
        private static string DumpException(Exception ex)
        {
            var toReturn = ex.ToString();
            var _ex = ex.InnerException;
            while (_ex != null)
            {
                toReturn += Environment.NewLine + "-----------------------------------" + Environment.NewLine + _ex.ToString();
                _ex = _ex.InnerException;
            }
            return toReturn;
        }

        #region S U P P O R T    C L A S S E S
        /// <summary>
        /// One listed input file. Indice is its position in the filtered list, Nome the bare file
        /// name used as the log prefix, Percorso the full path, and PercorsoTemporaneo the path
        /// returned by AvvioFlussoDiElaborazione.
        /// </summary>
        class FileElaborazione
        {
            public int Indice { get; set; }
            public string Nome { get; set; }
            public string Percorso { get; set; }
            public string PercorsoTemporaneo { get; set; }
        }
        #endregion
    }
}
