/*
 * Adds a settable BackupPath to the partial SalvaRicevutaOutput class.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public partial class SalvaRicevutaOutput {
        public string BackupPath { get; set; }
    }
}
