namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    /// <summary>
    /// Path of the saved backup copy.
    /// </summary>
    public class SalvaRicevutaOutput {
        public string BackupPath { get; set; }
    }
}
