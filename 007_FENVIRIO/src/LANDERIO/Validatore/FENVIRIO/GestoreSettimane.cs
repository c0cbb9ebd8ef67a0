namespace LANDERIO.Validatore.FENVIRIO
{
    /// <summary>
    /// Metodo per il calcolo del numero di settimane di un mese.
    /// </summary>
    /// <remarks>
    /// Una settimana si dice appartenere ad un mese, se (e solo se) il martedì de di quella settimana cade in quel mese.
    /// </remarks>
    internal partial class GestoreSettimane
    {
        /// <summary>
        /// Returns 0 for any day and month.
        /// </summary>
        public int GetIdSettimanabyGG(int Giorno, string AnnoMese)
        {
            return 0;
        }

        public bool SettimanaMese(int IdSettimana, string AnnoMese)
        {
            return false;
        }

        /// <summary>
        /// Both this and SettimanaMeseConCess return true regardless of the hire or termination
        /// week passed.
        /// </summary>
        public bool SettimanaMeseConAss(int idSettimana, string AnnoMese, int sAssunzione)
        {
            return true;
        }

        public bool SettimanaMeseConCess(int idSettimana, string AnnoMese, int sLicenziamento)
        {
            return true;
        }

        /// <summary>
        /// QuanteSettimane, QuantiGiorni and QuanteSettimaneMese all return 5 whatever dates are
        /// passed.
        /// </summary>
        public int QuanteSettimane(string Dal, string Al)
        {
            return 5;
        }

        public int QuantiGiorni(string Dal, string Al)
        {
            return 5;
        }

        public int QuanteSettimaneMese(string AnnoMese)
        {
            return 5;
        }
    }
}
