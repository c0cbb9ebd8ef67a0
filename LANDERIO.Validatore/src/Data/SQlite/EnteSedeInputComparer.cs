/*
 * Decides equality of EnteSedeInput values for hashed collections or distinct checks, by comparing
 * CodFiscEnte and CodLannovanEnte in both EnteAppartenenza and SedeServizio.
 */
using ControlliEstesi_DLL.WS_CC;
using Microsoft.Data.Sqlite;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Data.SQLite
{
    public class EnteSedeInputComparer : IEqualityComparer<EnteSedeInput>
    {
        public bool Equals(EnteSedeInput x, EnteSedeInput y)
        {
            // Any null argument, even when both are null, makes the pair unequal.
            if (x == null || y == null)
                return false;

            // A missing part yields null on that side, so two inputs that both lack SedeServizio
            // still match on it.
            return x.EnteAppartenenza?.CodFiscEnte == y.EnteAppartenenza?.CodFiscEnte &&
                   x.EnteAppartenenza?.CodLannovanEnte == y.EnteAppartenenza?.CodLannovanEnte &&
                   x.SedeServizio?.CodFiscEnte == y.SedeServizio?.CodFiscEnte &&
                   x.SedeServizio?.CodLannovanEnte == y.SedeServizio?.CodLannovanEnte;
        }

        public int GetHashCode(EnteSedeInput obj)
        {
            if (obj == null)
                return 0;

            int ente1Fisc = obj.EnteAppartenenza?.CodFiscEnte?.GetHashCode() ?? 0;
            int ente1Lannovan = obj.EnteAppartenenza?.CodLannovanEnte?.GetHashCode() ?? 0;
            int ente2Fisc = obj.SedeServizio?.CodFiscEnte?.GetHashCode() ?? 0;
            int ente2Lannovan = obj.SedeServizio?.CodLannovanEnte?.GetHashCode() ?? 0;

            // XOR of the four hashes keeps equal inputs on equal hashes, with missing values
            // contributing 0.
            return ente1Fisc ^ ente1Lannovan ^ ente2Fisc ^ ente2Lannovan;
        }
    }
}
