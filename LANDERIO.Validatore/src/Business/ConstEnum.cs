/*
 * Declares the enumerations shared by the business layer: data set kinds, log levels, execution
 * modes and the report types named in the flag configuration file.
 */
namespace LANDERIO.Validatore.Business
{
    public enum DataSetEnum
    {
        PosAgri,
        PosSportSpet
    }

    public enum FaseLog
    {
        none,
        debug,
        informational,
        warning,
        error
    }

    public enum ModalitaEsecuzione
    {
        /// <summary>
        /// Validazione and Prova have explicit values 0 and 1, so their numbers stay fixed if
        /// members are reordered.
        /// </summary>
        Validazione = 0,
        Prova  = 1
    }

    /// <summary>
    /// Tipo di ciascuna denuncia come appaiono nel file flag.config
    /// </summary>
    public enum TipoDenuncia
    {
        PosContributivaIndividuale,
        PosContributivaAziendale,
        PosAgri,
        PosAgriDatiRetribuzione,
        NonForzabile,
    }
}
