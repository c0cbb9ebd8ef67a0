/*
 * Responses of the receipt endpoints, each carrying the path string of the receipt backup file.
 */
namespace LANDERIO.Validatore.WebApi.Model
{
    public class CodificaRicevutaResponse : ResponseBase
    {
        public string BackupFile { get; set; }
    }

    public class SalvataggioRicevutaResponse : ResponseBase
    {
        public string BackupFile { get; set; }
    }
}
