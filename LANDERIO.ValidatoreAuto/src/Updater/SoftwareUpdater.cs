using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using LANDERIO.ValidatoreAuto.Plug;
using LANDERIO.ValidatoreAuto.Utils;
using LANDERIO.ValidatoreAuto.Utils.Net;
using Newtonsoft.Json;

namespace LANDERIO.ValidatoreAuto.Updater
{
    /// <summary>
    /// Confronta la versione del worker con quella del manifest della distribuzione e, se quella remota
    /// è più recente, ne scarica il pacchetto e lo installa in libs/.
    /// </summary>
    class SoftwareUpdater : ISoftwareUpdater
    {
        static readonly string LIBS_FOLDER = Path.Combine(Path.GetDirectoryName(typeof(SoftwareUpdater).Assembly.Location), "libs");

        readonly ConfigJson _config;
        readonly PluginProvider _pluginProvider;
        string _versioneRemota;

        public SoftwareUpdater(ConfigJson config, PluginProvider pluginProvider)
        {
            _config = config;
            _pluginProvider = pluginProvider;
        }

        public Exit CheckAndInstall()
        {
            var check = CheckUpdates(_config.Get("$.UrlDistribuzioneSoftware"), _pluginProvider.CurrentInstance()?.Version);
            if (check.ExitCode != ExitCode.SU_Version_Newest)
                return Exit.Get(check.ExitCode);

            var result = Install(check.Url, LIBS_FOLDER);
            // Il worker ricaricato dai nuovi file deve avere la versione distribuita.
            if (result.Is(ExitCode.SU_Version_Newest) && _pluginProvider.CurrentInstance(true)?.Version != _versioneRemota)
                result = Exit.Get(ExitCode.SU_Update_VersionMisMatch);
            return result;
        }

        /// <summary>
        /// Legge dal manifest la voce della piattaforma corrente e ne confronta la versione con versioneCorrente;
        /// Url è l'indirizzo del pacchetto di aggiornamento.
        /// </summary>
        internal CheckUpdatesOutput CheckUpdates(string url, string versioneCorrente)
        {
            var result = new CheckUpdatesOutput { ExitCode = ExitCode.SU_Check_DistrUnableToGetVersion };
            var data = Http.Get(url).GetAwaiter().GetResult();
            if (data == null)
                return result;

            DistroSoftware distro = null;
            try
            {
                distro = JsonConvert.DeserializeObject<DistroSoftware>(Encoding.UTF8.GetString(data));
            }
            catch { }
            Win voce = distro == null ? null : RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? distro.win : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? distro.darwin : distro.linux;
            if (distro == null || !distro.DatiPresenti() || voce == null || string.IsNullOrWhiteSpace(voce.version))
            {
                result.ExitCode = ExitCode.SU_Check_DistroNoData;
                return result;
            }

            _versioneRemota = voce.version;
            result.Url = voce.update == null ? null : new Uri(new Uri(url), voce.update).ToString();
            if (!Version.TryParse(versioneCorrente, out var corrente) || !Version.TryParse(voce.version, out var remota))
                result.ExitCode = ExitCode.SU_Version_ND;
            else
            {
                var confronto = remota.CompareTo(corrente);
                result.ExitCode = confronto == 0 ? ExitCode.SU_Version_Same : confronto > 0 ? ExitCode.SU_Version_Newest : ExitCode.SU_Version_Lower;
            }
            return result;
        }

        /// <summary>
        /// Scarica il pacchetto zip e ne scrive i file in cartellaLibs. Ogni file si scrive accanto e poi
        /// prende il posto del vecchio, così le librerie già caricate restano intatte.
        /// </summary>
        internal Exit Install(string url, string cartellaLibs)
        {
            try
            {
                Directory.CreateDirectory(cartellaLibs);
            }
            catch (Exception ex)
            {
                return Exit.Get(ExitCode.SU_Update_UnableToPrepareUpdates, ex);
            }

            FileStream blocco;
            try
            {
                // Un altro processo che sta installando tiene il file aperto in esclusiva.
                blocco = new FileStream(Path.Combine(cartellaLibs, "update.lock"), FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
            }
            catch (IOException)
            {
                return Exit.Get(ExitCode.SU_Check_AlreadyUpdating);
            }

            using (blocco)
            {
                var pacchetto = Http.Get(url).GetAwaiter().GetResult();
                if (pacchetto == null)
                    return Exit.Get(ExitCode.SU_Update_UnableToDownload);
                try
                {
                    using var zip = new ZipArchive(new MemoryStream(pacchetto));
                    foreach (var voce in zip.Entries.Where(e => e.Name != string.Empty))
                    {
                        var destinazione = Path.Combine(cartellaLibs, voce.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(destinazione));
                        voce.ExtractToFile(destinazione + ".new", true);
                        File.Move(destinazione + ".new", destinazione, true);
                    }
                }
                catch (Exception ex)
                {
                    return Exit.Get(ExitCode.SU_Update_UnableToInstall, ex);
                }
            }
            return Exit.Get(ExitCode.SU_Version_Newest);
        }
    }
}
