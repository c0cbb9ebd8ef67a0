/*
 * Holds five string fields with no logic and implements ICCmodel, the same interface as
 * PosAgriModel.
 */
namespace LANDERIO.Validatore.Business
{
    public class PosSportSpetModel : ICCmodel
    {
        public string CodiceGruppo { get; set; }
        public string NumeroAttivita { get; set; }
        public string Periodo { get; set; }
        public string Denominazione { get; set; }
        public string CodiceCategoria { get; set; }
    }
}
