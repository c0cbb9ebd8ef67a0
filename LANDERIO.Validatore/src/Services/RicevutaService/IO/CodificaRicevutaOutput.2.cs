/*
 * Result of the CodificaRicevuta step: UniEMPath is set only inside the assembly, while BackupPath
 * is publicly settable.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CodificaRicevutaOutput
    {
        public string UniEMPath { get; internal set; }
        public string BackupPath { get; set; }

        public CodificaRicevutaOutput() { }
    }
}
