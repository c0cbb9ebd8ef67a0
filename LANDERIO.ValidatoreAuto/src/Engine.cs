using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using LANDERIO.ValidatoreAuto.Commons.Log;
using LANDERIO.ValidatoreAuto.Plug;
using LANDERIO.ValidatoreAuto.Updater;

namespace LANDERIO.ValidatoreAuto
{
    /// <summary>
    /// Verifica e installa gli aggiornamenti, poi esegue il worker di libs/ con gli argomenti ricevuti.
    /// </summary>
    class Engine : IEngine
    {
        readonly PluginProvider _pluginProvider;
        readonly ISoftwareUpdater _softwareUpdater;

        public Engine(PluginProvider pluginProvider, ISoftwareUpdater softwareUpdater)
        {
            _pluginProvider = pluginProvider;
            _softwareUpdater = softwareUpdater;
        }

        public Exit Start(string[] args)
        {
            var result = Exit.Get(ExitCode.APP_StartedRequested);
            try
            {
                Logger.Write(result.Message);
                var aggiornamento = _softwareUpdater.CheckAndInstall();
                // Aggiornamento in corso altrove (20) o non riuscito (30-33): il processo termina con quell'esito.
                if (aggiornamento.Is(ExitCode.SU_Check_AlreadyUpdating) || aggiornamento.Code >= (int)ExitCode.SU_Update_UnableToPrepareUpdates)
                    return aggiornamento;
                Logger.Write(aggiornamento.Message);

                // Dopo un aggiornamento SoftwareUpdater ha già ricaricato il worker dai nuovi file di libs/.
                var worker = _pluginProvider.CurrentInstance();
                Logger.Write("Versione worker: {0}", worker.Version);
                result = worker.Run(args);
            }
            catch (Exception ex)
            {
                result = Exit.Get(ExitCode.APP_Exception, ex);
            }
            return result;
        }
    }
}
