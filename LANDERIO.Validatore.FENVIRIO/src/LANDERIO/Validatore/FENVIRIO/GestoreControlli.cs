/*
 * Checks values from employment declarations against XML control tables. The tables cover worker
 * type compatibility, qualification against contribution type, whether a coded value is valid in a
 * month, qual3 and contribution pairs, and the presence of an encrypted fiscal code. Each check
 * gets the table location from ResolveFileUrl, loads the document again and queries it with XPath,
 * quoting string values through XPathLiteral. The base path is a static field, so the most recent
 * constructor call sets it for all instances. Compatibile sets bCercaPT before calling
 * CompatibileQTC, which reads it, so that pair must run in that order.
 */
using System;
using System.Xml.XPath;
using System.IO;
using System.Globalization;
  #region Dichiarazione Classe GestoreControlli
namespace LANDERIO.Validatore.FENVIRIO
{
    public class GestoreControlli
    {
        /// <summary>
        /// This field is static and shared by every instance, so constructing another
        /// GestoreControlli changes the path that existing instances use.
        /// </summary>
        static string _rwPercorsoControlliBase = null;
        /// <summary>
        /// Only Compatibile sets this, and only CompatibileQTC reads it. It is true when Qual1
        /// falls to the default case and Qual2 is P, V or M.
        /// </summary>
        bool bCercaPT = false;
        # region Metodi

        public GestoreControlli(String rwPercorsoControlliBase)
        {
            _rwPercorsoControlliBase = rwPercorsoControlliBase;
        }

        public bool CompatibileTipoLav(String TipoLav, String Dal, String strCC, String Qualif1, String Qualif2, String TC)
        {
            Dal = Dal.Trim();
            XPathNavigator nav;
            XPathExpression expr;
            XPathNodeIterator iterator;
            String s, c, q1, q2, att, cod;
            bool DalRes, CRes, CARes, Q1Res, Q2Res, TCRes;
            String sCSC = string.Empty;
            String sCA = string.Empty;
            bool bValreturn = false;
            String _PercorsoFile_CTL = "";

  
            _PercorsoFile_CTL = ResolveFileUrl("TabCompTipoLav", @"Controlli\XML\CompTipoLav.xml");

            try {
                // When strCC is not blank it must have at least five characters. The first five
                // are compared with each row's CSC, and the rest is searched for the row's CA.
                if (!string.IsNullOrWhiteSpace(strCC))
                {
                    sCSC = strCC.Substring(0, 5);
                    sCA = strCC.Substring(5);
                }
                XPathDocument doc = new XPathDocument(_PercorsoFile_CTL);
                nav = doc.CreateNavigator();
                //Ottengo i nodi per caricare il Db in Memoria
                expr = nav.Compile("/Import/Row[TipoLavoratore = " + XPathLiteral(TipoLav) + "]");
                iterator = nav.Select(expr);
                if (iterator.Count > 0)
                {
                    //Ricavo i valori
                    XPathNodeIterator iter = iterator;
                    while (iter.MoveNext())
                    {
                        // The cursor moves onto the row's first child, and MoveToNext runs before
                        // each switch, so that first child is never examined.
                        iter.Current.MoveToFirstChild();
                        // Each field of the row constrains the result only when it is non-empty,
                        // and the row matches only when all six results stay true.
                        DalRes = true;
                        CRes = true;
                        CARes = true;
                        Q1Res = true;
                        Q2Res = true;
                        TCRes = true;
                        while (iter.Current.MoveToNext())
                        {
                            switch (iter.Current.Name)
                            {
                                case "Dal":
                                    s = iter.Current.Value;
                                    // A row whose Dal is later than the requested Dal fails. Both
                                    // values must be in yyyy-MM-dd form, or ParseExact throws.
                                    if (!string.IsNullOrWhiteSpace(s) && DateTime.ParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture) > DateTime.ParseExact(Dal, "yyyy-MM-dd", CultureInfo.InvariantCulture))
                                    {
                                        DalRes = false;
                                    }
                                    break;
                                case "CSC":
                                    c = iter.Current.Value;
                                    if (c != "")
                                    {
                                        // For M and BR only the first three characters are
                                        // compared. sCSC is shortened in place, so it stays at
                                        // three characters for later rows, and the row's CSC must
                                        // then have at least three characters.
                                        if (TipoLav == "M" | TipoLav == "BR")
                                        {
                                            c = c.Substring(0, 3);
                                            sCSC = sCSC.Substring(0, Math.Min(3, sCSC.Length));
                                        }
                                        if (c != sCSC)
                                        {
                                            CRes = false;
                                        }
                                    }
                                    break;
                                case "CA":
                                    att = iter.Current.Value;
                                    if (att != "")
                                    {
                                        // CA matches when the row value occurs anywhere in the
                                        // rest of strCC; for example, row "12" matches a remainder
                                        // "A12".
                                        if (sCA.IndexOf(att) == -1)
                                        {
                                            CARes = false;
                                        }
                                    }
                                    break;
                                case "Qual1":
                                    q1 = iter.Current.Value;
                                    if (q1 != "")
                                    {
                                        if ((q1 != Qualif1))
                                        {
                                            Q1Res = false;
                                        }
                                    }
                                    break;
                                case "Qual2":
                                    q2 = iter.Current.Value;
                                    if (q2 != "")
                                    {
                                        if ((q2 != Qualif2))
                                        {
                                            Q2Res = false;
                                        }
                                    }
                                    break;
                                case "TC":
                                    cod = iter.Current.Value;
                                    if (cod != "")
                                    {
                                        if ((cod != TC))
                                        {
                                            TCRes = false;
                                        }
                                    }
                                    break;
                            }
                        }
                        //Result
                        if ((DalRes) & (CRes) & (CARes) & (Q1Res) & (Q2Res) & (TCRes))
                        {
                            bValreturn = true;
                            break;
                        }
                        else
                        {
                            iter.Current.MoveToParent();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The result is false when no row exists for TipoLav or when no row matches.
            return bValreturn;
        }

        public String ResolveFileUrl(String ChiaveFileConfigurazione, String PathRelativo)
        {
            // Uses the local file under the base path if it exists, also with forward slashes for
            // Unix; otherwise it falls back to the remote service with the same relative path.
            string File_PercorsoControlli = string.Format("{0}{1}{2}", _rwPercorsoControlliBase, Path.DirectorySeparatorChar, PathRelativo);
            String _PercorsoFile_CTL = string.Empty;
            if (File.Exists(File_PercorsoControlli))
            {
                _PercorsoFile_CTL = File_PercorsoControlli;
            }
            else if (File.Exists(File_PercorsoControlli.Replace('\\', '/')))
            {
                _PercorsoFile_CTL = File_PercorsoControlli.Replace('\\', '/');
            }
            else {
                // The relative path is appended unchanged, backslashes included.
                _PercorsoFile_CTL = "https://controlli.example/Servizi/UniEmensIndiv/" + PathRelativo;
            }
            return _PercorsoFile_CTL;
        }

        private static String XPathLiteral(String valore)
        {
            // Null becomes ''. A value without single quotes is wrapped in them, and one with
            // single quotes but no double quotes is wrapped in double quotes. A value with both is
            // split at each single quote into a concat call, so a'b"c gives concat('a', "'",
            // 'b"c').
            valore = valore ?? string.Empty;
            if (valore.IndexOf('\'') == -1)
                return "'" + valore + "'";
            if (valore.IndexOf('"') == -1)
                return "\"" + valore + "\"";
            return "concat('" + valore.Replace("'", "', \"'\", '") + "')";
        }

        public int AnnoMeseGiorno(String Data)
        {
            int retVal = 0;
            int dataLen = Data.Length;

            // Seven characters (yyyy-MM) give the year's last two digits followed by the month, so
            // 2031-07 gives 3107. Ten characters (yyyy-MM-dd) give 20310715 for 2031-07-15. Any
            // other length gives 0.
            if (dataLen == 7)
            {
                retVal = Convert.ToInt32(Data.Substring(2, 2) + Data.Substring(Data.Length - 2, 2));
            }
            else if (dataLen == 10)
            {
                retVal = Convert.ToInt32(Data.Substring(0, 4) + Data.Substring(5, 2) + Data.Substring(Data.Length - 2, 2));
            }
            return retVal;
        }

        public bool Compatibile(String Qual1, String Qual2, String TipoContribuzione)
        {
            //Verifica se la Qualifica dichiarata è compatibile alla stessa
            //della dichiarata nella sezione ListaFlussi
            bool bret = false;
            String Qual = "";
            // An empty contribution type or "00" is accepted without reading any table.
            if (TipoContribuzione == "" | TipoContribuzione == "00")
            {
                bret = true;
            }
            else
            {
                // Reset here so that a value left by an earlier call cannot affect this one.
                bCercaPT = false;
                // The two qualifications become one key. With Qual1 "1", Qual2 F gives "1" and P,
                // V or M give "O". The listed Qual1 values give "2" or "Y". Any other Qual1 is
                // used as it is, and P, V or M also set bCercaPT. A Qual2 outside F, P, V and M
                // leaves the key empty.
                switch (Qual1)
                {
                    case "1":
                        switch (Qual2)
                        {
                            case "F":
                                Qual = "1";
                                break;
                            case "P":
                            case "V":
                            case "M":
                                Qual = "O";
                                break;
                        }
                        break;
                    case "2":
                    case "E":
                    case "F":
                    case "G":
                    case "H":
                    case "L":
                    case "M":
                    case "N":
                    case "P":
                    case "Q":
                        switch (Qual2)
                        {
                            case "F":
                                Qual = "2";
                                break;
                            case "P":
                            case "V":
                            case "M":
                                Qual = "Y";
                                break;
                        }
                        break;
                    default:
                        switch (Qual2)
                        {
                            case "F":
                                Qual = Qual1;
                                break;
                            case "P":
                            case "V":
                            case "M":
                                Qual = Qual1;
                                bCercaPT = true;
                                break;

                        }
                        break;
                }
                bret = CompatibileQTC(Qual, TipoContribuzione);
            }
            return bret;
        }

        private bool CompatibileQTC(String qualifica, String TC)
        {
            XPathNavigator nav;
            XPathExpression expr;
            bool compatibile = false;
            String _PercorsoFile_CTL = "";
             _PercorsoFile_CTL = ResolveFileUrl("TabCompQualTC", @"Controlli\XML\CompQualTC.xml");

            XPathDocument doc = new XPathDocument(_PercorsoFile_CTL);
            nav = doc.CreateNavigator();

            // Requires a row with exactly this qualification and contribution type.
            expr = nav.Compile("/Import/Row[qualifica=" + XPathLiteral(qualifica) + " and tipocontrib = " + XPathLiteral(TC) + "]");
            if (nav.Select(expr).Count > 0)
            {
                // With bCercaPT set, the contribution type must also appear in a row with
                // qualification Y or O. For example, Qual1 "3" with Qual2 "P" needs both a (3, TC)
                // row and a (Y or O, TC) row.
                if (bCercaPT)
                {
                    expr = nav.Compile("/Import/Row[(qualifica='Y' and tipocontrib = " + XPathLiteral(TC) + ") or (qualifica='O' and tipocontrib = " + XPathLiteral(TC) + ")]");
                    if (nav.Select(expr).Count > 0)
                    {
                        compatibile = true;
                    }
                    else
                    {
                        compatibile = false;
                    }

                }
                else
                {
                    compatibile = true;
                }
            }
            else
            {
                compatibile = false;
            }
            return compatibile;
        }



        public int ValiditaCodice(String TipoCodice, String codice, String AnnoMese, String attributo = "")
        {
            bool valido = false;
            XPathNavigator nav;
            XPathExpression expr;
            XPathNodeIterator iterator;
            DateTime dataRiferimento;
            String DataStart = "";
            String DataEnd = "";
            String PathCodici;
            bool Codicitrovati = false;
            // Result codes: 9 when no element carries this code, 1 when elements exist but none
            // covers the reference date, and 0 when one does.
            int retval = 9;

            try
            {
                String _PercorsoFile_CTL = ResolveFileUrl("ValoriCodificati", @"Controlli\XML\Codici.xml");
                // The reference date is the last day of the month given in AnnoMese (yyyyMM), so a
                // February in a leap year gives day 29. Without AnnoMese it is 31 January of the
                // current year.
                if (AnnoMese != "")
                {
                    dataRiferimento = DateTime.ParseExact(AnnoMese, "yyyyMM", CultureInfo.InvariantCulture);
                    int Gg = System.DateTime.DaysInMonth(dataRiferimento.Year, dataRiferimento.Month);
                    dataRiferimento = new DateTime(dataRiferimento.Year, dataRiferimento.Month, Gg);
                }
                else
                {
                    dataRiferimento = new DateTime(System.DateTime.Now.Year, 1, 31);
                }

                XPathDocument doc = new XPathDocument(_PercorsoFile_CTL);

                nav = doc.CreateNavigator();
                PathCodici = "";
                // Matches elements at any depth named TipoCodice, filtered by ASCENDENTE only when
                // attributo is given, and takes their Elemento children whose Cod equals the
                // trimmed code. Without attributo, elements with any ASCENDENTE also match.
                if (attributo != "")
                {
                    PathCodici = "*//*[name() = " + XPathLiteral(TipoCodice) + "][@ASCENDENTE = " + XPathLiteral(attributo) + "]/Elemento[Cod = " + XPathLiteral(codice.Trim()) + "]";
                }
                else
                {
                    PathCodici = "*//*[name() = " + XPathLiteral(TipoCodice) + "]/Elemento[Cod = " + XPathLiteral(codice.Trim()) + "]";
                }

                expr = nav.Compile(PathCodici);

                iterator = nav.Select(expr);

                if ((iterator != null))
                {
                    XPathNodeIterator iter = iterator;
                    if (iter.Count > 0)
                    {
                        Codicitrovati = true;
                        while (iter.MoveNext())
                        {
                            DataStart = "";
                            DataEnd = "";
                            String dd = iter.Current.Name;
                            // As in CompatibileTipoLav, the first child is skipped. Dal and Al
                            // come from the later siblings and are reset for each element.
                            iter.Current.MoveToFirstChild();
                            dd = iter.Current.Name;
                            while (iter.Current.MoveToNext())
                            {
                                dd = iter.Current.Name;
                                switch (iter.Current.Name)
                                {
                                    case "Dal":
                                        DataStart = iter.Current.Value;
                                        break;
                                    case "Al":
                                        DataEnd = iter.Current.Value;
                                        break;
                                }
                            }
                            // The range is inclusive at both ends, and DateTime.Parse uses the
                            // current culture. The first element that covers the date ends the
                            // loop with 0.
                            if ((DateTime.Parse(DataStart) > dataRiferimento) | (DateTime.Parse(DataEnd) < dataRiferimento))
                            {
                                valido = false;
                            }
                            else
                            {
                                valido = true;
                                break;
                            }
                        }
                    }
                }
                if (Codicitrovati)
                {
                    if (valido)
                    {
                        retval = 0;
                    }
                    else
                    {
                        retval = 1;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retval;
        }

        public bool IncompatibileQ3TC(String Q3, String TC, String Qdata)
        {
            XPathNavigator nav;
            XPathExpression expr;

            bool returnBoolean = false;
            String _PercorsoFile_CTL = "";
             _PercorsoFile_CTL = ResolveFileUrl("TabIncompQual3TC", @"Controlli\XML\IncompQual3TC.xml");
            try
            {

                XPathDocument doc = new XPathDocument(_PercorsoFile_CTL);
                nav = doc.CreateNavigator();

                // Returns true when any row lists this contribution type together with this qual3
                // value.
                expr = nav.Compile("/Import/Row[tipocontrib=" + XPathLiteral(TC) + " and qual3 = " + XPathLiteral(Q3) + "]");
                if (nav.Select(expr).Count > 0)
                {
                    returnBoolean = true;
                }
                else
                {
                    returnBoolean = false;
                }
            }
            catch (Exception)
            {
                returnBoolean = false;
                throw;
            }
            return returnBoolean;
        }

        public bool AdesioneCodiceFiscale(String cfCriptato)
        {
            XPathExpression expr;
            bool returnBoolean = false;
            String _PercorsoFile_CTL = ""; ;
             _PercorsoFile_CTL = ResolveFileUrl("CFCod", @"Controlli\XML\COD.xml");
            try
            {
                XPathDocument doc = new XPathDocument(_PercorsoFile_CTL);
                XPathNavigator nav = doc.CreateNavigator();

                // Returns true when any COD element's whole text equals the given value exactly as
                // passed, without trimming or case change.
                expr = nav.Compile("/FILECOD/COD[(.) = " + XPathLiteral(cfCriptato) + "]");
                if (nav.Select(expr).Count > 0)
                {
                    returnBoolean = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return returnBoolean;
        }
        # endregion
    }
    # endregion
}
