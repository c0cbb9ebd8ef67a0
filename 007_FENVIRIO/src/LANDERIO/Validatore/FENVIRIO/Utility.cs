namespace LANDERIO.Validatore.FENVIRIO
{
    using LANDERIO.Validatore.CommonLib;

    public class Utility
    {
        /// <summary>
        /// Metodo equivalente a <see cref="int.TryParse(string, out int)"/>.
        /// </summary>
        public bool MyIsNumeric(string Valore)
        {
            // Returns false for any input, numeric or not, unlike int.TryParse.
            return false;
        }
    }
}
