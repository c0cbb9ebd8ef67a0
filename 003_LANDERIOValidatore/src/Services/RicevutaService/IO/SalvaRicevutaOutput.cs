/*
 * Result of saving a receipt; its only value is BackupPath, which has a setter.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class SalvaRicevutaOutput
    {
        public string BackupPath { get; set; }
    }
}
