/*
 * Holds one process-wide instance of each of six services behind static properties. The private
 * static _instance is created when the type is first used. Its constructor calls one private
 * factory per service, so every property read returns the same object for the life of the process.
 * If any service constructor throws, type initialization fails and each later access to these
 * properties throws TypeInitializationException.
 */
using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.ApplicazioneService;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService;
using LANDERIO.Validatore.Services.ControlliService;
using LANDERIO.Validatore.Services.LogService;
using LANDERIO.Validatore.Services.RicevutaService;

namespace LANDERIO.ValidatoreAuto.Worker.Providers
{
    public sealed class ServiceProvider
    {
        #region Constructors
        /// <summary>
        /// Builds the services in the order listed. An instance made directly through this internal
        /// constructor gets its own service objects, which the static properties never expose.
        /// </summary>
        internal ServiceProvider()
        {
            _ambienteService = _creazioneIstanzaAmbienteService();
            _applicazioneService = _creazioneIstanzaApplicazioneService();
            _caratteristicheContributiveService = _creazioneIstanzaCaratteristicheContributiveService();
            _controlliService = _creazioneIstanzaControlliService();
            _ricevutaService = _creazioneIstanzaRicevutaService();
            _logService = _creazioneIstanzaLogService();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Every property reads through _instance, so the first read of any one of them causes all
        /// six services to be created.
        /// </summary>
        public static AmbienteService AmbienteService
        {
            get { return _instance._ambienteService; }
        }
        public static ApplicazioneService ApplicazioneService
        {
            get { return _instance._applicazioneService; }
        }
        public static CaratteristicheContributiveService CaratteristicheContributiveService
        {
            get { return _instance._caratteristicheContributiveService; }
        }
        public static ControlliService ControlliService
        {
            get { return _instance._controlliService; }
        }
        public static RicevutaService RicevutaService
        {
            get { return _instance._ricevutaService; }
        }
        public static LogService LogService
        {
            get { return _instance._logService; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each factory takes no parameters and simply constructs its service; changing how one
        /// service is built touches only its own factory.
        /// </summary>
        private AmbienteService _creazioneIstanzaAmbienteService()
        {
            return new AmbienteService();
        }

        private ApplicazioneService _creazioneIstanzaApplicazioneService()
        {
            return new ApplicazioneService();
        }

        private CaratteristicheContributiveService _creazioneIstanzaCaratteristicheContributiveService()
        {
            return new CaratteristicheContributiveService();
        }

        private ControlliService _creazioneIstanzaControlliService()
        {
            return new ControlliService();
        }

        private RicevutaService _creazioneIstanzaRicevutaService()
        {
            return new RicevutaService();
        }

        private LogService _creazioneIstanzaLogService()
        {
            return new LogService();
        }
        #endregion

        #region Fields
        private AmbienteService _ambienteService;
        private ApplicazioneService _applicazioneService;
        private CaratteristicheContributiveService _caratteristicheContributiveService;
        private ControlliService _controlliService;
        private RicevutaService _ricevutaService;
        private LogService _logService;

        /// <summary>
        /// Created during type initialization. The instance fields above are assigned only in the
        /// constructor and never replaced afterwards.
        /// </summary>
        private static ServiceProvider _instance = new ServiceProvider();

        #endregion
    }
}
