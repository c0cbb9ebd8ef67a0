/*
 * Treats a string as numeric when it has no space and long.TryParse accepts it, so signed values
 * and values longer than ten digits pass; a null argument throws at Contains.
 */
using System;
using System.Linq;

namespace LANDERIO.Validatore.FENVIRIO
{
    public class Utility
    {
        public Boolean MyIsNumeric(String Valore)
        {
            if (Valore.Contains(" "))
            {
                return false;
            }
            else
            {
                long result = 0;
                if (!long.TryParse(Valore, out result))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
