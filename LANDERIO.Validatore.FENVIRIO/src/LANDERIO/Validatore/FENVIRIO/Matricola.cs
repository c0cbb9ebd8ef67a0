/*
 * Validates a ten-digit code by prefix range, a non-zero middle block and two check digits, and
 * remembers the result so MatricolaValidata returns the code only after a passing check.
 */
using System;

namespace LANDERIO.Validatore.FENVIRIO
{
    public class Matricola
    {
        /// <summary>
        /// Set only on success, so it can still hold an older valid code; mb_Esatta decides whether
        /// it is shown.
        /// </summary>
        private String m_Matr;
        private Boolean mb_Esatta;

        public Boolean MatricolaEsatta(String sMatr)
        {
            int iSommaPari;
            int iSommaDispari;
            int i;
            Boolean bRes = false;
            int iProvMatricola;
            int iMaxCodProvincia = 95;

            // Needs exactly ten characters that parse as a whole number and contain no space.
            if ((MyIsNumeric(sMatr) && sMatr.Trim().Length == 10))
            {
                // cod provincia
                iProvMatricola = Convert.ToInt32(sMatr.Substring(0, 2));

                if ((iProvMatricola >= 0) && (iProvMatricola <= iMaxCodProvincia))
                {
                    // An all-zero middle block skips the checksum and reaches the final false
                    // return.
                    if (Convert.ToInt32(sMatr.Substring(2, 6)) != 0)
                    {
                        //Controllo matricola
                        iSommaPari = 0;
                        iSommaDispari = 0;

                        for (i = 0; i <= 6; i = i + 2)
                        {
                            iSommaPari += Convert.ToInt32(sMatr.Substring(i, 1));
                        }

                        i = 1;
                        while (i <= 7)
                        {
                            iSommaDispari += Convert.ToInt32(sMatr.Substring(i, 1));
                            i = i + 2;
                        }

                        // Only the last digit of each sum counts: for 0112345693, even positions
                        // give 0+1+3+5=9, matching digit 8, and odd positions give 1+2+4+6=13,
                        // whose 3 matches digit 9.
                        if ((sMatr.Substring(8, 1) == iSommaPari.ToString().Substring(iSommaPari.ToString().Length - 1)) && (sMatr.Substring(9, 1) == iSommaDispari.ToString().Substring(iSommaDispari.ToString().Length - 1)))
                        {
                            bRes = true;
                            m_Matr = sMatr;
                        }
                        else
                        {
                            bRes = false;
                        }

                        mb_Esatta = bRes;
                        return bRes;

                    }

                }
                
            }

            mb_Esatta = bRes;
            return bRes;
        }

        public String MatricolaValidata
        {
            get
            {
                // Returns empty, not null, when the last check failed or none has run.
                if (mb_Esatta)
                {
                    return m_Matr;
                }
                else
                {
                    return "";
                }
            }
        }

        private Boolean MyIsNumeric(string Valore)
        {
            Utility Utilita = new Utility();
            return Utilita.MyIsNumeric(Valore);
        }

    }
}
