/*
 * Defines the command-line argument models and their System.CommandLine binders, sets up the
 * dependency container and runs the application. Main builds a container of singletons, resolves
 * IEngine, passes the raw arguments to Start, and hands the returned Exit to Exit, which logs it
 * and ends the process with its code. The binders turn parsed options into AmbienteArgument,
 * ProxyArgument and FileDaElaborareArgument objects. The proxy binder also attaches a validator
 * that rejects a proxy mode given without a domain, user and password. Build must run before
 * anything reads the static provider.
 */
using System.CommandLine;
using System.CommandLine.Binding;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using LANDERIO.ValidatoreAuto.Commons.Log;
using LANDERIO.ValidatoreAuto.Plug;
using LANDERIO.ValidatoreAuto.Updater;
using Microsoft.Extensions.DependencyInjection;

namespace LANDERIO.ValidatoreAuto
{
    /// <summary>
    /// Process outcome codes, each with an Italian description: -1 for a start request, the tens
    /// for version comparison, the twenties for general update checks, the thirties for update
    /// steps and 40 for an exception.
    /// </summary>
    public enum ExitCode
    {
        // APP
        [Description("Richiesta di avvio")]
        APP_StartedRequested = -1,

        // SU - Check versione
        [Description("Le versioni corrispondono. Software aggiornato.")]
        SU_Version_Same = 10,

        [Description("Rilevato un aggiornamento!")]
        SU_Version_Newest = 11,

        [Description("Confronto versione indeterminabile.")]
        SU_Version_ND = 12,

        [Description("ATTENZIONE: Distribuzione software remota inferiore.")]
        SU_Version_Lower = 13,

        // SU - Check generale
        [Description("Software in aggiornamento, il processo verrà terminato.")]
        SU_Check_AlreadyUpdating = 20,

        [Description("Impossibile recuperare la distribuzione software.")]
        SU_Check_DistrUnableToGetVersion = 21,

        [Description("Il controllo versione software non ha restituito alcun valore.")]
        SU_Check_DistroNoData = 22,

        // SU - Update
        [Description("Problemi durante la creazione delle cartelle.")]
        SU_Update_UnableToPrepareUpdates = 30,

        [Description("Problemi durante la fase di download.")]
        SU_Update_UnableToDownload = 31,

        [Description("Impossibile installare gli aggiornamenti.")]
        SU_Update_UnableToInstall = 32,

        [Description("Versione non corrispondente.")]
        SU_Update_VersionMisMatch = 33,

        // APP
        [Description("Rilevata eccezione.")]
        APP_Exception = 40
    }

    internal class Program
    {
        /// <summary>
        /// Holds null until Build assigns it; Main calls Build first, and resolving a service
        /// before that would fail.
        /// </summary>
        static ServiceProvider sp = default!;

        /// <summary>
        /// Plain holder filled by AmbienteArgumentBinder; it has no defaults of its own, so each
        /// property is whatever the parser returns.
        /// </summary>
        public class AmbienteArgument
        {
            public string VersioneProtocolloInterfaccia { get; set; }

            public DirectoryInfo PercorsoFileTemporanei { get; set; }

            public DirectoryInfo PercorsoOutput { get; set; }

            public bool AbilitaForzaturaAutomatica { get; set; }

            public bool SeparaPercorsiOutput { get; set; }
        }

        public class AmbienteArgumentBinder : BinderBase<AmbienteArgument>
        {
            private readonly Option<string> _versioneProtocolloInterfaccia;

            private readonly Option<DirectoryInfo> _percorsoFileTemporanei;

            private readonly Option<DirectoryInfo> _percorsoOutput;

            private readonly Option<bool> _abilitaForzaturaAutomatica;

            private readonly Option<bool> _separaPercorsiOutput;


            /// <summary>
            /// Keeps the exact Option instances that the command registers, because the parse
            /// result looks values up by option instance.
            /// </summary>
            public AmbienteArgumentBinder(Option<string> versioneProtocolloInterfaccia, Option<DirectoryInfo> percorsoFileTemporanei, Option<DirectoryInfo> percorsoOutput, Option<bool> abilitaForzaturaAutomatica, Option<bool> separaPercorsiOutput)
            {
                _versioneProtocolloInterfaccia = versioneProtocolloInterfaccia;
                _percorsoFileTemporanei = percorsoFileTemporanei;
                _percorsoOutput = percorsoOutput;
                _abilitaForzaturaAutomatica = abilitaForzaturaAutomatica;
                _separaPercorsiOutput = separaPercorsiOutput;
            }

            /// <summary>
            /// Runs when the handler's arguments are bound after a successful parse, copying each
            /// option's parsed value into a new object.
            /// </summary>
            protected override AmbienteArgument GetBoundValue(BindingContext bindingContext) =>
            new()
            {
                VersioneProtocolloInterfaccia = bindingContext.ParseResult.GetValueForOption(_versioneProtocolloInterfaccia),
                PercorsoFileTemporanei = bindingContext.ParseResult.GetValueForOption(_percorsoFileTemporanei),
                PercorsoOutput = bindingContext.ParseResult.GetValueForOption(_percorsoOutput),
                AbilitaForzaturaAutomatica = bindingContext.ParseResult.GetValueForOption(_abilitaForzaturaAutomatica),
                SeparaPercorsiOutput = bindingContext.ParseResult.GetValueForOption(_separaPercorsiOutput)
            };

        }

        /// <summary>
        /// Declared order matters: the validator compares with &gt;, so no (0) needs nothing, while
        /// system (1) and custom (2) both require credentials.
        /// </summary>
        public enum ProxyModeArgument
        {
            no,
            system,
            custom
        }

        public class ProxyArgument
        {
            public ProxyModeArgument Mode { get; set; }

            public string Protocol { get; set; }

            public string User { get; set; }

            public string Pass { get; set; }

            public string Domain { get; set; }

            public string Server { get; set; }

            /// <summary>
            /// Nullable, but the binder fills it from an Option&lt;int&gt;, so it always receives
            /// an int value.
            /// </summary>
            public int? Port { get; set; }

        }

        public class ProxyArgumentBinder : BinderBase<ProxyArgument>
        {
            private readonly Option<ProxyModeArgument> _proxyMode;

            private readonly Option<string> _proxyProtocol;

            private readonly Option<string> _proxyUser;

            private readonly Option<string> _proxyPass;

            private readonly Option<string> _proxyDomain;

            private readonly Option<string> _proxyServer;

            private readonly Option<int> _proxyPort;

            public ProxyArgumentBinder(Option<ProxyModeArgument> proxyMode
                , Option<string> proxyProtocol
                , Option<string> proxyUser
                , Option<string> proxyPass
                , Option<string> proxyDomain
                , Option<string> proxyServer
                , Option<int> proxyPort)
            {
                _proxyMode = proxyMode;
                // The validator runs during parsing, so missing credentials fail the parse before
                // GetBoundValue is reached.
                _proxyMode.AddValidator(proxyModeValidator);

                _proxyProtocol = proxyProtocol;
                _proxyUser = proxyUser;
                _proxyPass = proxyPass;
                _proxyDomain = proxyDomain;
                _proxyServer = proxyServer;
                _proxyPort = proxyPort;
            }

            /// <summary>
            /// Reads the sibling options through the option result; setting ErrorMessage marks this
            /// option as invalid, and the message is reported as a parse error.
            /// </summary>
            void proxyModeValidator(System.CommandLine.Parsing.OptionResult symbolResult)
            {
                var proxyMode = symbolResult.GetValueForOption(_proxyMode);

                if (proxyMode > ProxyModeArgument.no)
                {
                    string domain = symbolResult.GetValueForOption(_proxyDomain);
                    string user = symbolResult.GetValueForOption(_proxyUser);
                    string pass = symbolResult.GetValueForOption(_proxyPass);

                    // Example: mode custom with a user and a password but a blank domain fails
                    // here, because all three values must be non-blank.
                    if (string.IsNullOrWhiteSpace(domain) || string.IsNullOrWhiteSpace(user) || string.IsNullOrWhiteSpace(pass))
                    {
                        symbolResult.ErrorMessage = $"L'argomento proxy con valore \"{proxyMode}\" richiede i parametri --domain, --user e --pass.";
                    }
                }
            }


            protected override ProxyArgument GetBoundValue(BindingContext bindingContext) =>
            new()
            {
                Mode = bindingContext.ParseResult.GetValueForOption(_proxyMode),
                Protocol = bindingContext.ParseResult.GetValueForOption(_proxyProtocol),
                User = bindingContext.ParseResult.GetValueForOption(_proxyUser),
                Pass = bindingContext.ParseResult.GetValueForOption(_proxyPass),
                Domain = bindingContext.ParseResult.GetValueForOption(_proxyDomain),
                Server = bindingContext.ParseResult.GetValueForOption(_proxyServer),
                Port = bindingContext.ParseResult.GetValueForOption(_proxyPort)
            };
        }

        public enum FileDaElaborareModeArgument
        {
            esecuzione,
            prova
        }

        public class FileDaElaborareArgument
        {
            /// <summary>
            /// Nullable, though it is bound from a non-nullable Option, so the binder stores a
            /// value rather than null.
            /// </summary>
            public FileDaElaborareModeArgument? Modalita { get; set; }

            public DirectoryInfo? Percorso { get; set; }
        }

        public class FileDaElaborareArgumentBinder : BinderBase<FileDaElaborareArgument>
        {
            private readonly Option<FileDaElaborareModeArgument> _modalita;

            private readonly Option<DirectoryInfo> _percorso;

            public FileDaElaborareArgumentBinder(Option<FileDaElaborareModeArgument> modalita, Option<DirectoryInfo> percorso)
            {
                _modalita = modalita;
                _percorso = percorso;
            }

            protected override FileDaElaborareArgument GetBoundValue(BindingContext bindingContext) =>
            new()
            {
                Modalita = bindingContext.ParseResult.GetValueForOption(_modalita),
                Percorso = bindingContext.ParseResult.GetValueForOption(_percorso)
            };
        }

        static int Main(string[] args)
        {
            Build();
            // GetService returns the Engine singleton registered in Build; its Exit result goes
            // straight to Exit, which ends the process.
            return Exit(sp.GetService<IEngine>().Start(args));
        }

        private static void Build()
        {
            var serviceCollection = new ServiceCollection();
            // Every service is a singleton, so the config reader, engine, plugin provider and
            // updater each have one shared instance for the whole process.
            serviceCollection.AddSingleton<Utils.ConfigJson>();
            serviceCollection.AddSingleton<IEngine, Engine>();
            serviceCollection.AddSingleton<PluginProvider>();
            serviceCollection.AddSingleton<ISoftwareUpdater, SoftwareUpdater>();

            sp = serviceCollection.BuildServiceProvider();
        }

        static int Exit(Exit exit)
        {
            // A code of 52 ends the process silently; any other code first logs the message and
            // then the code.
            if (exit.Code != 52)
            {
                Logger.Write(exit.Message);
                Logger.Write($"exit {exit.Code}");
            }
            // Environment.Exit terminates the process here, so the return below is never reached;
            // it only satisfies the int return type.
            Environment.Exit(exit.Code);
            return exit.Code;
        }
    }
}
