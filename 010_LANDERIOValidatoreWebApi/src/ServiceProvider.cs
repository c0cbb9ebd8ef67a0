using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.ApplicazioneService;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService;
using LANDERIO.Validatore.Services.ControlliService;
using LANDERIO.Validatore.Services.LogService;
using LANDERIO.Validatore.Services.RicevutaService;

namespace LANDERIO.Validatore.WebApi
{
    /// <summary>
    /// Un'istanza di ciascun servizio per l'intero processo, come il ServiceProvider del worker;
    /// va usato dopo Root.Configura.
    /// </summary>
    public static class ServiceProvider
    {
        public static AmbienteService AmbienteService { get; } = new AmbienteService();
        public static ApplicazioneService ApplicazioneService { get; } = new ApplicazioneService();
        public static CaratteristicheContributiveService CaratteristicheContributiveService { get; } = new CaratteristicheContributiveService();
        public static ControlliService ControlliService { get; } = new ControlliService();
        public static RicevutaService RicevutaService { get; } = new RicevutaService();
        public static LogService LogService { get; } = new LogService();
    }
}
