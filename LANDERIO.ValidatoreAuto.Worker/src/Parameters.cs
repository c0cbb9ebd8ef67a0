/*
 * Builds the worker's command line with System.CommandLine and runs it once. There are two
 * subcommands: interface, which takes one existing XML file, and flat, which takes the input
 * folder, run mode, environment paths, flags and proxy settings. Process declares the options and
 * groups them through three binders into FileDaElaborareArgument, AmbienteArgument and
 * ProxyArgument. It hands these, with the InvocationContext, to the two delegates the caller
 * supplies. The binders register their validators in their constructors, so they must exist before
 * the root command is invoked. Process returns only Invoke's exit code, so any handler result has
 * to travel back through what the caller's delegates capture.
 */
using System;
using System.IO;
using System.CommandLine;
using System.CommandLine.Binding;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Linq;

namespace LANDERIO.ValidatoreAuto.Worker
{
    public class Parameters
    {
        /// <summary>
        /// At most one handler runs per call, picked by the subcommand in the first argument;
        /// neither runs when parsing or validation fails or when help is printed.
        /// </summary>
        public int Process(string[] args, Action<FileInfo, InvocationContext> interfaceHandler, Action<FileDaElaborareArgument, AmbienteArgument, ProxyArgument, InvocationContext> flatHandler)
        {
            // The parser checks that the file exists on disk at parse time. It returns null with
            // an error, so the interface handler is never called with a missing path, and
            // IsRequired makes leaving out --file a parse error too.
            Option<FileInfo> interfaceFileOption = new Option<FileInfo>(
                name: "--file",
                parseArgument: result =>
                {
                    if (result.Tokens.Count == 0)
                        result.ErrorMessage = "File interfaccia non specificato.";

                    if (!File.Exists(result.Tokens.Single().Value))
                    {
                        result.ErrorMessage = "File interfaccia inesistente.";
                        return null;
                    }
                    else
                        return new FileInfo(result.Tokens.Single().Value);
                },
                isDefault: false,
                description: "File di interfaccia XML")
            {
                IsRequired = true
            };
            Command interfaceCommand =
                new Command(
                    name: "interface",
                    description: "File di interfaccia XML")
                    {
                        interfaceFileOption
                    };
            // The handler's two parameters are filled in the order of the binding symbols given
            // here: the parsed FileInfo first, then the invocation context.
            interfaceCommand.SetHandler(interfaceHandler, interfaceFileOption, new InvocationContextBinder());


            // Hidden from help output and defaulting to "1.0" when absent; it reaches
            // AmbienteArgument.VersioneProtocolloInterfaccia through AmbienteArgumentBinder.
            Option<string> interfaceProtocolVersionOption =
                new Option<string>(
                    name: "--versprot",
                    getDefaultValue: () => "1.0",
                    description: "Versione del protocollo interfaccia utilizzato.")
                {
                    IsHidden = true
                };


            // Besides the IsRequired check, FileDaElaborareArgumentBinder registers a validator on
            // this option that rejects a folder that does not exist.
            Option<DirectoryInfo> inputFilesFolder =
                new Option<DirectoryInfo>(
                    name: "--inputFolder",
                    description: "Directory contenente i file da elaborare (che debbono avere necessariamente estensione \".xml\"); le eventuali sotto-cartelle non vengono prese in considerazione.")
                {
                    IsRequired = true
                };
            // No default value is given, so when --mode is absent the binder reads
            // default(FileDaElaborareModeArgument), which is esecuzione.
            Option<FileDaElaborareModeArgument> inputFilesMode =
                new Option<FileDaElaborareModeArgument>(
                    name: "--mode",
                    description: "Elaborazione reale (default) fino alla creazione della ricevuta dei files o elaborazione di prova senza la generazione dei files.") { };


            // This and the other directory options below carry no existence check, so their
            // DirectoryInfo values may point at paths that are not there yet.
            Option<DirectoryInfo> inputTempFolder =
                new Option<DirectoryInfo>(
                    name: "--tempFolder",
                    description: "Se specificato, le cartelle temporanee sono create a partire da questo percorso, una cartella nominata con un GUID viene aggiunta al percorso per supportare le esecuzioni multiple.") { };

            Option<DirectoryInfo> inputOutputFolder =
                new Option<DirectoryInfo>(
                    name: "--outputFolder",
                    description: "Se specificato, conterrà i file UniEM prodotti; in caso contrario, essi saranno creati nello stesso percorso dei relativi XML di input.") { };

            Option<DirectoryInfo> inputOutputReportFilesFolder =
                new Option<DirectoryInfo>(
                    name: "--resultFilesFolder",
                    description: "Se specificato, i file Excel e PDF degli errori saranno salvati in questo percorso.") { };

            Option<DirectoryInfo> inputFileLogFolder =
                new Option<DirectoryInfo>(
                    name: "--logFileFolder",
                    description: "Se specificato, una copia del file .db di log sarà salvata in questo percorso.") { };
            // Nothing here ties this option to --logFileFolder; the binder passes each one through
            // on its own, so either may be set without the other.
            Option<string> inputFileLogName =
                new Option<string>(
                    name: "--logFileName",
                    description: "Se specificato insieme a --logFileFolder, la copia del file .db di log sarà salvata con questo nome.") { };

            // A flag like --splitOutput below: present with no value means true, absent means
            // false.
            Option<bool> inputAutoForceFlag =
                new Option<bool>(
                    name: "--autoForce",
                    description: "Se specificato, abiliterà la forzatura automatica degli errori semantici se forzabili.") { };

            Option<bool> inputSplitOutputFlag =
                new Option<bool>(
                    name: "--splitOutput",
                    description: "Se impostato, ciascun file di output sarà depositato in una sotto-cartella dedicata, assieme ai propri XML e ricevuta.") { };

            // With no token this parses to "no". The name match is case-sensitive here, and an
            // unknown name becomes a parse error.
            Option<ProxyModeArgument> proxyModeOption =
                new Option<ProxyModeArgument>(
                    name: "--proxy",
                    parseArgument: (result) =>
                    {
                        if (result.Tokens.Count == 0)
                            return ProxyModeArgument.no;
                        else if (Enum.TryParse(result.Tokens.Single().Value, out ProxyModeArgument proxyMode))
                            return proxyMode;
                        else
                        {
                            result.ErrorMessage = $"Valore non valido per l'opzione --proxy: \"{result.Tokens.Single().Value}\".";
                            return ProxyModeArgument.no;
                        }
                    },
                    isDefault: false,
                    description: "Serve per impostare il proxy di rete per uscire su Internet");
            // --protocol, --user, --pass, --srv and --port are checked as a group against the
            // chosen --proxy mode by ProxyArgumentBinder's validator; --domain is bound but takes
            // part in no check.
            Option<string> proxyProtocolOption =
                new Option<string>(
                    name: "--protocol",
                    description: "Proxy: protocollo");
            Option<string> proxyUserOption =
                new Option<string>(
                    name: "--user",
                    description: "Proxy: nome utente");
            Option<string> proxyPassOption =
                new Option<string>(
                    name: "--pass",
                    description: "Proxy: password utente");
            Option<string> proxyDomainOption =
                new Option<string>(
                    name: "--domain",
                    description: "Proxy: dominio");
            Option<string> proxyServerOption =
                new Option<string>(
                    name: "--srv",
                    description: "Proxy: server");
            // An absent --port binds as 0. The validator reads 0 as "not given" for the no and
            // system modes, and as out of range for custom.
            Option<int> proxyPortOption =
                new Option<int>(
                    name: "--port",
                    description: "Proxy: porta");

            // The order of this list only affects how options appear in help; binding does not
            // depend on it, because each binder keeps its own Option references.
            Command flatCommand =
                new Command(
                    name: "flat", 
                    description: "Modalita parametri manuali")
                {
                    inputFilesFolder,
                    inputFilesMode,
                    interfaceProtocolVersionOption,
                    inputAutoForceFlag,
                    inputOutputFolder,
                    inputSplitOutputFlag,
                    inputTempFolder,
                    inputFileLogFolder,
                    inputOutputReportFilesFolder,
                    inputFileLogName,
                    proxyModeOption,
                    proxyProtocolOption,
                    proxyUserOption,
                    proxyPassOption,
                    proxyDomainOption,
                    proxyServerOption,
                    proxyPortOption,
                };
            // The binders are built here, before Invoke, and their constructors register the
            // --inputFolder and --proxy validators, so parsing already enforces those rules. The
            // flat handler's four parameters follow the order of these binders.
            flatCommand.SetHandler(
                flatHandler,
                new FileDaElaborareArgumentBinder(inputFilesMode, inputFilesFolder),
                new AmbienteArgumentBinder(
                    interfaceProtocolVersionOption,
                    inputTempFolder,
                    inputOutputFolder,
                    inputOutputReportFilesFolder,
                    inputFileLogFolder,
                    inputFileLogName,
                    inputAutoForceFlag,
                    inputSplitOutputFlag),
                new ProxyArgumentBinder(
                    proxyModeOption,
                    proxyProtocolOption,
                    proxyUserOption,
                    proxyPassOption,
                    proxyDomainOption,
                    proxyServerOption,
                    proxyPortOption),
                new InvocationContextBinder());

            RootCommand rootCommand = new RootCommand();
            rootCommand.AddCommand(interfaceCommand);
            rootCommand.AddCommand(flatCommand);

            // A bare call or a subcommand alone prints help instead of running: [] becomes ["-h"]
            // and ["flat"] becomes ["flat", "-h"], so the flat handler is never reached with only
            // its name. Two or more arguments pass through unchanged.
            if (args.Length == 0)
                args = new string[] { "-h" };
            else if (args.Length == 1)
                args = new string[] { args[0], "-h" };

            // The exit code returned here is what ValidatoreWorker.Run reads as lastProcessResult
            // to tell a parse failure from a handled run.
            return rootCommand.Invoke(args);
        }

        /// <summary>
        /// esecuzione is the zero value, so it is what an absent --mode binds to.
        /// </summary>
        public enum FileDaElaborareModeArgument
        {
            esecuzione,
            prova
        }

        /// <summary>
        /// Plain holder filled by AmbienteArgumentBinder. Directory properties stay null,
        /// NomeFileLog stays null and the two flags stay false when their options are not given.
        /// </summary>
        public class AmbienteArgument
        {
            public string VersioneProtocolloInterfaccia { get; set; }
            public DirectoryInfo PercorsoFileTemporanei { get; set; }
            public DirectoryInfo PercorsoOutput { get; set; }
            public DirectoryInfo PercorsoFilesEsito { get; set; }
            public DirectoryInfo PercorsoFileLog { get; set; }
            public string NomeFileLog { get; set; }
            public bool AbilitaForzaturaAutomatica { get; set; }
            public bool SeparaPercorsiOutput { get; set; }

            public AmbienteArgument()
            {
            }
        }
        /// <summary>
        /// Copies each environment option out of the ParseResult when the flat handler is about to
        /// run; it adds no validation of its own.
        /// </summary>
        public class AmbienteArgumentBinder : BinderBase<AmbienteArgument>
        {
            readonly Option<string> _versioneProtocolloInterfaccia;
            readonly Option<DirectoryInfo> _percorsoFileTemporanei;
            readonly Option<DirectoryInfo> _percorsoOutput;
            readonly Option<DirectoryInfo> _percorsoFilesEsito;
            readonly Option<DirectoryInfo> _percorsoFileLog;
            readonly Option<string> _nomeFileLog;
            readonly Option<bool> _abilitaForzaturaAutomatica;
            readonly Option<bool> _separaPercorsiOutput;

            public AmbienteArgumentBinder(
#pragma warning disable CS8632 // Inizializzare in maniera opportuna la genericità del parametro
                Option<string> versioneProtocolloInterfaccia,
#pragma warning restore CS8632
                Option<DirectoryInfo> percorsoFileTemporanei,
                Option<DirectoryInfo> percorsoOutput,
                Option<DirectoryInfo> percorsoFilesEsito,
                Option<DirectoryInfo> percorsoFileLog,
                Option<string> nomeFileLog,
                Option<bool> abilitaForzaturaAutomatica,
                Option<bool> separaPercorsiOutput)
            {
                _versioneProtocolloInterfaccia = versioneProtocolloInterfaccia;
                _percorsoFileTemporanei = percorsoFileTemporanei;
                _percorsoOutput = percorsoOutput;
                _percorsoFilesEsito = percorsoFilesEsito;
                _percorsoFileLog = percorsoFileLog;
                _nomeFileLog = nomeFileLog;
                _abilitaForzaturaAutomatica = abilitaForzaturaAutomatica;
                _separaPercorsiOutput = separaPercorsiOutput;
            }

            /// <summary>
            /// Called only after parsing and validation have succeeded, so every value here has
            /// passed its option's parser.
            /// </summary>
            protected override AmbienteArgument GetBoundValue(BindingContext bindingContext) =>
                new AmbienteArgument
                {
                    VersioneProtocolloInterfaccia = bindingContext.ParseResult.GetValueForOption(_versioneProtocolloInterfaccia),
                    PercorsoFileTemporanei = bindingContext.ParseResult.GetValueForOption(_percorsoFileTemporanei),
                    PercorsoOutput = bindingContext.ParseResult.GetValueForOption(_percorsoOutput),
                    PercorsoFilesEsito = bindingContext.ParseResult.GetValueForOption(_percorsoFilesEsito),
                    PercorsoFileLog = bindingContext.ParseResult.GetValueForOption(_percorsoFileLog),
                    NomeFileLog = bindingContext.ParseResult.GetValueForOption(_nomeFileLog),
                    AbilitaForzaturaAutomatica = bindingContext.ParseResult.GetValueForOption(_abilitaForzaturaAutomatica),
                    SeparaPercorsiOutput = bindingContext.ParseResult.GetValueForOption(_separaPercorsiOutput),
                };
        }

        /// <summary>
        /// Enum.TryParse in the --proxy parser also accepts numeric strings, so "--proxy 2" parses
        /// as custom; no is the zero value and also what the parser returns when --proxy has no
        /// token.
        /// </summary>
        public enum ProxyModeArgument
        {
            no,
            system,
            custom
        }

        /// <summary>
        /// Holds the proxy settings as bound: strings are null and Port is 0 for options not given.
        /// Domain is carried through without any check.
        /// </summary>
        public class ProxyArgument
        {
            public ProxyModeArgument Mode { get; set; }
            public string Protocol { get; set; }
            public string User { get; set; }
            public string Pass { get; set; }
            public string Domain { get; set; }
            public string Server { get; set; }
            public int Port { get; set; }

            public ProxyArgument()
            {
            }
        }
        /// <summary>
        /// Both validates the proxy options as one group and binds them. The group rule hangs on
        /// --proxy, so any message is reported against that option.
        /// </summary>
        public class ProxyArgumentBinder : BinderBase<ProxyArgument>
        {
            readonly Option<ProxyModeArgument> _proxyMode;
            readonly Option<string> _proxyProtocol;
            readonly Option<string> _proxyUser;
            readonly Option<string> _proxyPass;
            readonly Option<string> _proxyDomain;
            readonly Option<string> _proxyServer;
            readonly Option<int> _proxyPort;

            public ProxyArgumentBinder(
#pragma warning disable CS8632 // Inizializzare in maniera opportuna la genericità del parametro
                Option<ProxyModeArgument> proxyMode,
#pragma warning restore CS8632
                Option<string> proxyProtocol,
                Option<string> proxyUser,
                Option<string> proxyPass,
                Option<string> proxyDomain,
                Option<string> proxyServer,
                Option<int> proxyPort)
            {
                _proxyMode = proxyMode;
                // Registering the validator on --proxy makes the cross-option rules run while the
                // flat command is parsed; a failure stops the handler from being called.
                _proxyMode.AddValidator(ProxyModeValidator);

                _proxyProtocol = proxyProtocol;
                _proxyUser = proxyUser;
                _proxyPass = proxyPass;
                _proxyDomain = proxyDomain;
                _proxyServer = proxyServer;
                _proxyPort = proxyPort;
            }

            /// <summary>
            /// Each failing check overwrites ErrorMessage, so only the last failing rule is
            /// reported. For example, with --proxy custom and neither --user nor --port, the user,
            /// protocol, server and port checks all fail in turn, and the message left asks for
            /// --port.
            /// </summary>
            void ProxyModeValidator(OptionResult symbolResult)
            {
                ProxyModeArgument proxyMode;
                // An unknown mode is already a parse error of --proxy, reported without these checks.
                try { proxyMode = symbolResult.GetValueForOption(_proxyMode); }
                catch (InvalidOperationException) { return; }
                string proxyProtocol = symbolResult.GetValueForOption(_proxyProtocol);
                string proxyUser = symbolResult.GetValueForOption(_proxyUser);
                string proxyPass = symbolResult.GetValueForOption(_proxyPass);
                string proxyServer = symbolResult.GetValueForOption(_proxyServer);
                int proxyPort = symbolResult.GetValueForOption(_proxyPort);

                switch (proxyMode)
                {
                    case ProxyModeArgument.custom:
                        if (string.IsNullOrWhiteSpace(proxyUser) || string.IsNullOrWhiteSpace(proxyPass))
                            symbolResult.ErrorMessage = $"L'opzione --proxy con valore \"{proxyMode}\" richiede i parametri --user e --pass.";
                        // The comparison is exact and case-sensitive, so "HTTP" fails, and an
                        // absent --protocol (null) fails too.
                        if(proxyProtocol != "http" && proxyProtocol != "https")
                            symbolResult.ErrorMessage = $"L'opzione --proxy con valore \"{proxyMode}\" richiede il parametro --protocol con valore http o https.";
                        if(string.IsNullOrWhiteSpace(proxyServer))
                            symbolResult.ErrorMessage = $"L'opzione --proxy con valore \"{proxyMode}\" richiede il parametro --srv.";
                        // The port must lie in 1..65535; an absent --port reads as 0 and fails
                        // here.
                        if (proxyPort <= 0 || proxyPort > 65535)
                            symbolResult.ErrorMessage = $"L'opzione --proxy con valore \"{proxyMode}\" richiede il parametro --port con intervallo 1-65535).";
                        break;
                    case ProxyModeArgument.no:
                    case ProxyModeArgument.system:
                        // Domain is not in this list, so "--proxy no --domain x" passes. For these
                        // two modes, any non-blank protocol, user, password or server, or a port
                        // above 0, is an error.
                        if (!string.IsNullOrWhiteSpace(proxyProtocol) ||
                            !string.IsNullOrWhiteSpace(proxyUser) ||
                            !string.IsNullOrWhiteSpace(proxyPass) ||
                            !string.IsNullOrWhiteSpace(proxyServer) ||
                            proxyPort > 0)
                            symbolResult.ErrorMessage = $"L'opzione --proxy con valore \"{proxyMode}\" non richiede ulteriori parametri";
                        break;
                }
            }

            /// <summary>
            /// Reads the same options the validator checked; for the no and system modes, the other
            /// fields come back null or 0.
            /// </summary>
            protected override ProxyArgument GetBoundValue(BindingContext bindingContext) =>
                new ProxyArgument
                {
                    Mode = bindingContext.ParseResult.GetValueForOption(_proxyMode),
                    Protocol = bindingContext.ParseResult.GetValueForOption(_proxyProtocol),
                    User = bindingContext.ParseResult.GetValueForOption(_proxyUser),
                    Pass = bindingContext.ParseResult.GetValueForOption(_proxyPass),
                    Domain = bindingContext.ParseResult.GetValueForOption(_proxyDomain),
                    Server = bindingContext.ParseResult.GetValueForOption(_proxyServer),
                    Port = bindingContext.ParseResult.GetValueForOption(_proxyPort),
                };
        }

        /// <summary>
        /// Hands the handlers the InvocationContext of the run, as one more bound parameter.
        /// </summary>
        public class InvocationContextBinder : BinderBase<InvocationContext>
        {
            /// <summary>
            /// The cast relies on System.CommandLine registering the InvocationContext as a service
            /// of the binding context during invocation.
            /// </summary>
            protected override InvocationContext GetBoundValue(BindingContext bindingContext) =>
                (InvocationContext)bindingContext.GetService(typeof(InvocationContext));
        }

        /// <summary>
        /// Modalita is nullable, but FileDaElaborareArgumentBinder assigns the non-nullable parsed
        /// mode, so it is set whenever this comes from the flat command.
        /// </summary>
        public class FileDaElaborareArgument
        {
            public FileDaElaborareModeArgument? Modalita {get; set;}
            public DirectoryInfo Percorso { get; set; }

            public FileDaElaborareArgument()
            {
            }
        }
        
        /// <summary>
        /// Pairs the run mode with the input folder and, in its constructor, adds the existence
        /// check on the folder option.
        /// </summary>
        public class FileDaElaborareArgumentBinder : BinderBase<FileDaElaborareArgument>
        {
            readonly Option<FileDaElaborareModeArgument> _modalita;
            readonly Option<DirectoryInfo> _percorso;
            
            public FileDaElaborareArgumentBinder(
                Option<FileDaElaborareModeArgument> modalita, 
                Option<DirectoryInfo> percorso)
            {
                _modalita = modalita;

                _percorso = percorso;
                _percorso.AddValidator(PercorsoValidator);
            }

            /// <summary>
            /// The folder's existence is read once, when parsing runs. The error quotes FullName,
            /// the path resolved to an absolute one against the current directory.
            /// </summary>
            void PercorsoValidator(OptionResult symbolResult)
            {
                DirectoryInfo? dInfo = symbolResult.GetValueForOption(_percorso);

                if (dInfo == null)
                    symbolResult.ErrorMessage = "Il parametro --inputFolder deve essere specificato.";
                else if (!dInfo.Exists)
                    symbolResult.ErrorMessage = "Il percorso specificato nel parametro --inputFolder non esiste: \"" + dInfo.FullName + "\".";
            }

            /// <summary>
            /// Runs only after PercorsoValidator has passed, so Percorso names a folder that
            /// existed at parse time.
            /// </summary>
            protected override FileDaElaborareArgument GetBoundValue(BindingContext bindingContext) =>
                new FileDaElaborareArgument
                {
                    Modalita = bindingContext.ParseResult.GetValueForOption(_modalita),
                    Percorso = bindingContext.ParseResult.GetValueForOption(_percorso)
                };
        }
    }
}
