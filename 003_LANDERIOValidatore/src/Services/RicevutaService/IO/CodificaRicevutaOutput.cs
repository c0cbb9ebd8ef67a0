/*
 * CodificaRicevuta puts the envelope folder, not the file, in UniEMPath.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CodificaRicevutaOutput
    {
        public string UniEMPath { get; internal set; }
        public string BackupPath { get; set; }
    }
}
