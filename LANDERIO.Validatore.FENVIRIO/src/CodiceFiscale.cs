/*
 * Validates an Italian fiscal code assigned through CodiceFiscale1 and reports the result through
 * Esatto and CodiceFiscaleValidato. The setter resets state with Inizializza. An 11-digit value
 * goes to the numeric check digit test. Any other value of at least 16 characters goes to the
 * personal code test, which checks the letter positions, the month letter and the control letter.
 * When a personal code's digit positions hold substitution letters, a digit-only copy is built in
 * m_sAppoCodFisc, and DeterminaData reads that copy to confirm that the birth date exists.
 */
using System;
using System.Text;

public class CodiceFiscale
{
    #region DICHIARAZIONI
    private String m_sCodFisc;
    private String m_sAppoCodFisc;
    private bool m_bPersonaFisica;
    private bool m_bPersonaGiuridica;
    private bool m_bVaticano;
    private bool m_bEsatto;
    private bool m_bInaccettabile;
    private bool m_bOmocodice;
    private bool m_bDecodificateInformazioni;
    private String m_sSesso;
    private DateTime m_dDataNascita;
    /// <summary>
    /// Sentinel for "no date": DeterminaData returns it on failure and the setter detects failure
    /// by comparing with it, so both must use this same field.
    /// </summary>
    private readonly DateTime CDateZero = DateTime.Parse("12:00:00 AM");
    #endregion
    #region "PROPRIETA'"
    public string CodiceFiscale1
    {
        get { return m_sCodFisc; }
        set
        {
            // Resetting first means Esatto from an earlier assignment is already false before any
            // of the early returns below.
            this.Inizializza();

            m_sCodFisc = value.Trim().ToUpper();
            // After trimming, anything shorter than 11 characters fits neither form and is
            // rejected at once.
            if (m_sCodFisc.Length < 11)
            {
                m_bInaccettabile = true;
                m_bEsatto = false;
                return;
            }
            // Only an all-digit value of exactly 11 characters takes the company path. An
            // 11-character value containing a letter stays on the personal path and is rejected by
            // the length test below.
            if ((m_sCodFisc.Length == 11) && MyIsNumeric(m_sCodFisc))
            {
                m_bPersonaFisica = false;
            }
            if (m_bPersonaFisica)
            {
                // Lengths 12 to 15 end here. VerCodiceFisica also requires exactly 16 characters,
                // so longer values fail there.
                if (m_sCodFisc.Length < 16)
                {
                    m_bInaccettabile = true;
                    m_bEsatto = false;
                    return;
                }
                m_bEsatto = VerCodiceFisica(m_sCodFisc);
                if (m_bEsatto)
                {
                    // In an ordinary code, positions 6-7, 9-10 and 12-14 hold digits. When they
                    // all do, the code is used as it is, and the birth date is not decoded on this
                    // path.
                    if (
                        (MyIsNumeric(m_sCodFisc.Substring(6, 2)))
                        && (MyIsNumeric(m_sCodFisc.Substring(9, 2)))
                        && (MyIsNumeric(m_sCodFisc.Substring(12, 3)))
                        )
                    {
                        m_sAppoCodFisc = m_sCodFisc;
                    }
                    else if (SeOmocodice(m_sCodFisc))
                    {
                        // The substituted digits are restored only in the copy; m_sCodFisc keeps
                        // the value that CodiceFiscaleValidato returns.
                        m_bOmocodice = true;
                        m_sAppoCodFisc = TrasformaOmocodice(m_sCodFisc);
                        // After substitution the birth date must decode, otherwise the code is
                        // rejected. DeterminaData returns the sentinel when the month or day is
                        // out of range.
                        if (DeterminaData() == CDateZero)
                        {
                            m_bOmocodice = false;
                            m_bEsatto = false;
                            return;
                        }
                    }
                    else
                    {
                        // Reached when a digit position holds a letter outside the substitution
                        // set, so a correct control letter alone is not enough to accept the code.
                        m_bOmocodice = false;
                        m_bEsatto = false;
                        return;
                    }
                }
            }
            else
            {
                // Two fixed 11-digit values bypass the check digit test: the first case is
                // rejected, and the second is accepted with m_bVaticano set.
                switch(m_sCodFisc)
                {
                    case "00000000000":
                        m_bEsatto = false;
                        return;
                    case "00000000001":
                        m_bEsatto = true;
                        m_bVaticano = true;
                        return;
                }
                // Any other numeric 11-character value is accepted only if its last digit matches
                // the computed check digit.
                m_bEsatto = VerCodiceGiuridica(m_sCodFisc);
            }
        }
    }

    public bool Esatto
    {
        get { return m_bEsatto; }
    }

    /// <summary>
    /// Callers get the trimmed, upper-cased value only when Esatto is true, and an empty string
    /// otherwise, never a partial result.
    /// </summary>
    public string CodiceFiscaleValidato
    {
        get
        {
            if (m_bEsatto)
                return m_sCodFisc;
            return "";
        }
    }
    #endregion

// <summary>
// Utilizzato per ricavare la data di nascita partendo dal Codice Fiscale
// NB: La conversione è valida solo per le persone fisiche.
// </summary>
    private DateTime DeterminaData()
    {
        string sAnno, sAnnoNato;
        // The two year digits go to the current century unless that year plus one is after the
        // current year, in which case the previous century is used. In a year ending in 24, digits
        // 23 stay in this century and 24 move to the previous one.
        int intAnno = DateTime.Now.Year;
        int intDec;
        int Nato = Convert.ToInt32(m_sAppoCodFisc.Substring(6, 2));
        int nati = Convert.ToInt32(intAnno.ToString("0000").Substring(intAnno.ToString().Length - 2));
        intDec = Convert.ToInt32(intAnno.ToString("0000").Substring(0, 2));
        if (((intDec * 100) + Nato + 1) <= intAnno)
        {
            sAnno = intDec.ToString();
        }
        else
        {
            sAnno = (intDec - 1).ToString();
        }
        sAnnoNato = sAnno + m_sAppoCodFisc.Substring(6, 2);
        // Mese and Giorno read m_sAppoCodFisc, which is already converted to digits for
        // substituted codes, so the parsing here sees digits.
        string sMese = Mese();
        string sGiorno = Giorno();
        // Returns the sentinel if the month letter is unknown ("00") or the day is not valid for
        // that month, for example 30 February.
        try
        {
            return new DateTime(Convert.ToInt32(sAnnoNato), Convert.ToInt32(sMese), Convert.ToInt32(sGiorno));
        }
        catch (ArgumentOutOfRangeException)
        {
            return CDateZero;
        }
    }

    private string Maiusc(string Nome)
    {
        // Each lowercase accented vowel becomes its plain capital followed by an apostrophe before
        // upper-casing, so "è" becomes "E'".
        Nome = Nome.Replace("à", "A'");
        Nome = Nome.Replace("é", "E'");
        Nome = Nome.Replace("è", "E'");
        Nome = Nome.Replace("ì", "I'");
        Nome = Nome.Replace("ò", "O'");
        Nome = Nome.Replace("ù", "U'");
        return Nome.ToUpper();
    }

    private string Mese()
    {
        string sMese;

        // Only these twelve letters decode to a month; any other letter, such as F or G, gives
        // "00".
        switch (m_sAppoCodFisc.Substring(8, 1))
        {
            case "A":
                sMese = "01";
                break;
            case "B":
                sMese = "02";
                break;
            case "C":
                sMese = "03";
                break;
            case "D":
                sMese = "04";
                break;
            case "E":
                sMese = "05";
                break;
            case "H":
                sMese = "06";
                break;
            case "L":
                sMese = "07";
                break;
            case "M":
                sMese = "08";
                break;
            case "P":
                sMese = "09";
                break;
            case "R":
                sMese = "10";
                break;
            case "S":
                sMese = "11";
                break;
            case "T":
                sMese = "12";
                break;
            default:
                sMese = "00";
                break;
        }

        return sMese;
    }

    private string Giorno()
    {
        int iGiorni = int.Parse(m_sAppoCodFisc.Substring(9, 2));
        // Day values above 40 are reduced by 40, so 52 decodes to day 12, while 1 to 31 pass
        // through unchanged.
        if (iGiorni > 40)
        {
            iGiorni -= 40;
        }
        return iGiorni.ToString("00");
    }

    private static String TrasformaOmocodice(String sCodFisc)
    {
        StringBuilder sb = new StringBuilder(sCodFisc);
        String strOmocodici = "LMNPQRSTUV";
        String strNumeri = "0123456789";
        // The switch lets only positions 6, 7, 9, 10, 12, 13 and 14 through. Index 8 holds the
        // month letter, and VerCodiceFisica requires index 11 to be a letter.
        for (int i = 6; i < 15; i++)
        {
            switch (i)
            {
                case 6:
                case 7:
                case 9:
                case 10:
                case 12:
                case 13:
                case 14:
                    break;
                default:
                    continue;
            }
            // A letter's index in strOmocodici is the digit it replaces, so L gives 0, M gives 1
            // and V gives 9; digits and other characters are left as they are.
            int iPos = strOmocodici.IndexOf(sb[i], StringComparison.InvariantCultureIgnoreCase);
            if (iPos != -1)
                sb[i] = strNumeri[iPos];
        }
        return sb.ToString();
    }

    private bool VerCodiceGiuridica(String sCodFisc)
    {
        int iIndice, iPesoDispari, iPosCarattere;
        string strCarattere;
        int iCaratteriPari;
        bool bValido = false;

        // Input must be exactly 11 digits. Any other input returns false and also sets
        // m_bPersonaGiuridica to false.
        if (MyIsNumeric(sCodFisc) && sCodFisc.Trim().Length == 11)
        {
            {
                iIndice = 0;
                iPosCarattere = 1;
                iPesoDispari = 0;
                iCaratteriPari = 0;

                // Adds the five digits at even indices 0, 2, 4, 6 and 8 unchanged.
                while (iPesoDispari < 5)
                {
                    strCarattere = sCodFisc.Substring(iIndice, 1);
                    iCaratteriPari += int.Parse(strCarattere);
                    iIndice += 2;
                    iPesoDispari += 1;
                }
                iPesoDispari = 0;

                // Doubles each digit at odd indices 1 to 9 and adds the digit sum of the product,
                // so 8 doubled is 16 and counts as 1 + 6 = 7. The total is at most 90, so the
                // two-digit format below always holds it.
                while (iPesoDispari < 5)
                {
                    strCarattere = sCodFisc.Substring(iPosCarattere, 1);
                    int appoTot = int.Parse(strCarattere) * 2;
                    if (appoTot > 9)
                    {
                        iCaratteriPari++;
                        appoTot = appoTot - 10;
                    }
                    iCaratteriPari += appoTot;
                    iPosCarattere += 2;
                    iPesoDispari++;
                }
                // The final digit must equal the last digit of ten minus the total's last digit.
                // For 12345678903 the sums are 25 and 22, the total is 47, and 10 - 7 = 3, so the
                // code is accepted. A total ending in 0 gives 10, whose last digit 0 is then
                // expected.
                int iTotale = 10 - Convert.ToInt32(iCaratteriPari.ToString("00").Substring(1, 1));
                if (iTotale.ToString("00").Substring(1, 1) == sCodFisc.Substring(10, 1))
                    bValido = true;
            }
        }
        m_bPersonaGiuridica = bValido;
        return bValido;
    }

    private bool MyIsNumeric(string Valore)
    {
        LANDERIO.Validatore.FENVIRIO.Utility objUtility = new LANDERIO.Validatore.FENVIRIO.Utility();
        return objUtility.MyIsNumeric(Valore);
    }

    private bool SeOmocodice(String sCodFisc) // False vuol dire che il codice fiscale è OK.
    {
        String strOmocodici = "LMNPQRSTUV";
        int i;
        string vp;
        string strCarattere;
        bool risultato = false;

        // Siccome, da questa posizione in poi, possiamo avere uno '0' (che il CodFisc è già OK)
        // o un numero... Il resto sono tutti char....
        // ...Quindi viene schedato per intero il campo..
        // ...e poi viene "scremato" di volta in volta!
        vp = sCodFisc.Substring(6, 2);
        vp += sCodFisc.Substring(9, 2);
        vp += sCodFisc.Substring(12, 3);
        // The result is true only if at least one of the seven digit positions holds a non-digit
        // and every non-digit is a substitution letter. All digits, or any other letter, give
        // false.
        for (i = 0; i <= (vp.Length - 1); i++)
        {
            if (MyIsNumeric(vp.Substring(i, 1)) == false)
            {
                strCarattere = vp.Substring(i, 1).ToUpper();
                if (strOmocodici.IndexOf(strCarattere) == -1)
                {
                    risultato = false;
                    break;
                }
                risultato = true;
            }
        }
        return risultato;
    }

    private void Inizializza()
    {
        // Every value starts on the personal path; the setter clears this flag only for 11-digit
        // numeric input.
        m_bPersonaFisica = true;
        m_bEsatto = false;
        m_bInaccettabile = false;
        m_bOmocodice = false;
        m_bDecodificateInformazioni = false;
        m_sSesso = "";
            m_dDataNascita = CDateZero;
    }

    private bool VerCodiceFisica(String sCodFisc)
    {
        try
        {
            // Each entry of v is a character followed by the value added at even indices
            // (characters 1-2) and the value added at odd indices (characters 3-4), so 'A' adds 1
            // at an even index and 0 at an odd one. w maps a remainder from 0 to 25 to a letter.
            String[] v = { "A0100", "00100", "B0001", "10001", "C0502", "20502", "D0703", "30703", "E0904", "40904", "F1305", "51305", "G1506", "61506", "H1707", "71707", "I1908", "81908", "J2109", "92109", "K0210", "L0411", "M1812", "N2013", "O1114", "P0315", "Q0616", "R0817", "S1218", "T1419", "U1620", "V1021", "W2222", "X2523", "Y2424", "Z2325" };
            String[] w = { "A00", "B01", "C02", "D03", "E04", "F05", "G06", "H07", "I08", "J09", "K10", "L11", "M12", "N13", "O14", "P15", "Q16", "R17", "S18", "T19", "U20", "V21", "W22", "X23", "Y24", "Z25" };
            int iRicerca, iCerca, iTotale;
            string strCarattere = "";
            int iValoreAssegnato = 0;
            string v1, v2;
            int xj, i;
            bool NonTrovato;
            int iModulo;
            bool bValido = false;


            NonTrovato = true;
            sCodFisc = sCodFisc.ToUpper();
            // Only values of exactly 16 characters are checked; any other length returns false.
            if (sCodFisc.Trim().Length == 16)
            {
                // The first six characters and index 11 must each be a capital letter from A to Z.
                String _in = (sCodFisc.Substring(0, 6));
                _in += sCodFisc.Substring(11, 1);
                bValido = true;
                for (int c = 0; c <= 6; c++)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(_in.Substring(c, 1), "^[A-Z]+$") == false)
                    {
                        bValido = false;
                        break;
                    }
                }
                if (bValido)
                {
                    // Errore: Controllo del carattere 8
                    switch (sCodFisc.Substring(8, 1).ToUpper())
                    {
                        // These are the same twelve letters that Mese decodes, so a code accepted
                        // here never yields month "00".
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "H":
                        case "L":
                        case "M":
                        case "P":
                        case "R":
                        case "S":
                        case "T":
                            bValido = true;
                            break;
                        default:
                            bValido = false;
                            break;
                    }

                    if (bValido)
                    {
                        bValido = false;
                        iCerca = 0;
                        iRicerca = 1;
                        // Each pass adds the even-index value of the character at iCerca and then
                        // the odd-index value of the character at iRicerca. Indices 0 to 14 are
                        // summed this way, and index 15 is left as the control letter.
                        for (iModulo = 0; iModulo <= 7; iModulo++)
                        {
                            {
                                strCarattere = sCodFisc.Substring(iCerca, 1);

                                for (i = 0; i < (v.Length); i++)
                                {
                                    v1 = v[i];
                                    if (strCarattere == v1.Substring(0, 1))
                                    {
                                        iValoreAssegnato = iValoreAssegnato + Convert.ToInt32(v1.Substring(1, 2));
                                        NonTrovato = false;
                                        iCerca = iCerca + 2;
                                        break;
                                    }
                                }
                                // On the eighth pass the loop ends here, after index 14, without
                                // reading another odd position.
                                if (NonTrovato || iModulo == 7)
                                {
                                    break;
                                }
                                NonTrovato = true;
                                strCarattere = sCodFisc.Substring(iRicerca, 1);
                                for (i = 0; i < (v.Length); i++)
                                {
                                    v1 = v[i];
                                    if (strCarattere == v1.Substring(0, 1))
                                    {
                                        iValoreAssegnato = iValoreAssegnato + Convert.ToInt32(v1.Substring(3, 2));
                                        NonTrovato = false;
                                        iRicerca = iRicerca + 2;
                                        break;
                                    }
                                }
                                // An odd-index character missing from v ends the scan with
                                // NonTrovato set, so the code is rejected.
                                if (NonTrovato)
                                {
                                    break;
                                }
                            }

                        }
                        if (!NonTrovato)
                        {
                            NonTrovato = true;
                            // The sum modulo 26 picks the expected letter from w; for example, a
                            // remainder of 7 selects H.
                            iTotale = iValoreAssegnato % 26;
                            for (xj = 0; xj < (w.Length); xj++)
                            {
                                v2 = w[xj];
                                if (iTotale == Convert.ToInt32(v2.Substring(1, 2)))
                                {
                                    strCarattere = v2.Substring(0, 1);
                                    NonTrovato = false;
                                    break;
                                }
                            }
                        }
                        // The code is accepted only when that letter equals the 16th character.
                        if (!NonTrovato && strCarattere == sCodFisc.Substring(15, 1))
                            bValido = true;
                    }
                }
            }
            return bValido;
        }
        catch (Exception e)
        {
            String s = e.Message;
            throw;
        }
    }
}
