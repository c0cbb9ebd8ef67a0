/*
 * Result flag telling whether the settings save was carried out.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class PersistenzaImpostazioniApplicazioneOutput
    {
        public bool OperazioneEseguita { get; set; }
    }

}
