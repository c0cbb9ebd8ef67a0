
/*
 * Plain ICCmodel implementation with five string fields; unlike PosAgriModel, it carries no
 * serialization attributes.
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
