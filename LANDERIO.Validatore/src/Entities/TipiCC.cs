/*
 * Seven members with implicit values 0 to 6, so reordering them changes their numbers.
 */
namespace LANDERIO.Validatore.Entities;

public enum TipiCC
{
    Uniemens_PosContributive,
    Uniemens_VarRetibutive,
    Uniemens_CIGPregressa,
    Uniemens_MesePrecedente,
    Uniemens_PosPa,
    Uniemens_PosPaEnteApp,
    Emens_ListaDenunceIndividuali
}
