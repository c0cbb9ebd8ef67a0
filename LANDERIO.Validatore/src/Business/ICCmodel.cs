namespace LANDERIO.Validatore.Business
{
    /// <summary>
    /// Marker of the position models read from the CC DataSets (PosAgriModel, PosSportSpetModel).
    /// </summary>
    public interface ICCmodel
    {
    }
}
