/*
 * Provides date, week, code-validation and lookup functions that take and return plain strings,
 * numbers, booleans and XmlNode values. Month strings in yyyy-mm form are split, shifted or
 * counted here, while week questions go to a GestoreSettimane instance. Code and compatibility
 * checks go to a GestoreControlli instance or to the static GestoreControlliNew; both are given
 * the same base path in the constructor. Each lookup method loads an XML file under that base
 * path, or under the application base directory when the path is null or empty, on every call. It
 * selects one record with an XPath filter whose values are quoted by XPathLiteral, then rebuilds
 * chosen children as the inner XML of a new element. Where a method catches an exception, it logs
 * it through the injected logger and rethrows it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography;

using LANDERIO.Validatore.Common.Logging;

namespace LANDERIO.Validatore.FENVIRIO
{
    /// <summary>
    /// One instance owns one week calculator and one checker, reused by every call; the XML lookup
    /// files are not cached and are read again on each lookup.
    /// </summary>
    public class FenviRio
    {
        /// <summary>
        /// Receives every week, day-count and month-week question; created once in the constructor.
        /// </summary>
        private GestoreSettimane m_GS;
        /// <summary>
        /// Built with the base path; answers the compatibility, code-validity, qualification and
        /// hashed fiscal-code questions.
        /// </summary>
        private GestoreControlli m_GC;

        /// <summary>
        /// Root folder for control files; a null or empty value makes every XML lookup fall back to
        /// AppDomain.CurrentDomain.BaseDirectory. It is public and writable, so changing it
        /// redirects later lookups, but m_GC and GestoreControlliNew received the value only once,
        /// in the constructor.
        /// </summary>
        public string _rwPercorsoControlliBase;

        internal ILogger Logger;
        /// <summary>
        /// Null until SetVersion is called; read only by GetVersion.
        /// </summary>
        private string version;

        #region Costruttori

        /// <summary>
        /// The path is stored first because both GestoreControlli and GestoreControlliNew.Init
        /// receive it. Init is called through the type name, so every new instance calls it again
        /// with its own path.
        /// </summary>
        public FenviRio(string rwPercorsoControlliBase, ILogger logger)
        {
            this._rwPercorsoControlliBase = rwPercorsoControlliBase;
            this.m_GS = new GestoreSettimane();
            this.m_GC = new GestoreControlli(this._rwPercorsoControlliBase);
            GestoreControlliNew.Init(this._rwPercorsoControlliBase);
            this.Logger = logger;
        }

        #endregion Costruttori

        /// <summary>
        /// Returns the day count of a yyyy-mm month, e.g. "2024-02" gives 29 and "2023-02" gives
        /// 28. Any length other than seven returns 0. A non-numeric year or month throws
        /// FormatException, and a month outside 1 to 12 makes DaysInMonth throw; the separator
        /// character itself is not checked.
        /// </summary>
        public int GiorniMese(string AnnoMese) // yyyy-mm
        {
            Logger.TracciaExtXSLT();

            int m = 0, gg = 0;
            if (AnnoMese.Length == 7)
            {
                int a = Convert.ToInt32(AnnoMese.Substring(0, 4));
                m = Convert.ToInt32(AnnoMese.Substring(5, 2));
                gg = DateTime.DaysInMonth(a, m);
            }
            return gg;
        }

        /// <summary>
        /// Returns the year of a yyyy-mm string, or 0 when the length is not seven. The month is
        /// parsed too and its value dropped, so "2024-xx" still throws FormatException.
        /// </summary>
        public int AnnoDenuncia(string AnnoMese) //yyyy-mm
        {
            Logger.TracciaExtXSLT();

            int a = 0;
            if (AnnoMese.Length == 7)
            {
                a = Convert.ToInt32(AnnoMese.Substring(0, 4));
                Convert.ToInt32(AnnoMese.Substring(5, 2));
            }
            return a;
        }
        /// <summary>
        /// These week wrappers add only trace and debug logging around GestoreSettimane, so the
        /// result and the behaviour on bad input come entirely from that class.
        /// </summary>
        public bool SettimanaLavDomicilio(int idSettimana, string inizioCommessa, string annoMesegiorno)
        {
            Logger.TracciaExtXSLT();
            bool result = this.m_GS.SettimanaLavoratoriDomicilio(idSettimana, inizioCommessa, annoMesegiorno);
            Logger.ScriviLogDebug();
            return result;
        }
        public bool SettimanaMeseConAss(int idSettimana, string AnnoMese, int sAssunzione)
        {
            Logger.TracciaExtXSLT();
            bool result = this.m_GS.SettimanaMeseConAss(idSettimana, AnnoMese, sAssunzione);
            Logger.ScriviLogDebug();
            return result;
        }
        public bool SettimanaMeseConCess(int idSettimana, string AnnoMese, int sLicenziamento)
        {
            Logger.TracciaExtXSLT();
            bool result = this.m_GS.SettimanaMeseConCess(idSettimana, AnnoMese, sLicenziamento);
            Logger.ScriviLogDebug();
            return result;
        }
        public bool SettimanaMeseConAssCess(int idSettimana, string AnnoMese, int sAssunzione, int sLicenziamento)
        {
            Logger.TracciaExtXSLT();
            bool result = this.m_GS.SettimanaMeseConAssCess(idSettimana, AnnoMese, sAssunzione, sLicenziamento);
            Logger.ScriviLogDebug("Fine");
            return result;
        }
        /// <summary>
        /// Removes the separator and keeps all four year digits: "2024-03" gives "202403". There is
        /// no length check, so input shorter than seven characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string AnnoMese(string sAnnoMese)// yyyy-mm
        {
            Logger.TracciaExtXSLT();
            return sAnnoMese.Substring(0, 4) + sAnnoMese.Substring(5, 2);//yymm
        }
        /// <summary>
        /// Moves a yyyy-mm month forward by one, reading the month from the last two characters.
        /// December rolls the year, so "2023-12" gives "2024-01", while "2024-03" gives "2024-04"
        /// with the month padded to two digits. Any length other than seven returns an empty
        /// string.
        /// </summary>
        public string AnnoMeseSuccessivo(string sAnnoMese)// yyyy-mm
        {
            Logger.TracciaExtXSLT();
            string sAnno, sMese, sAnnoMeseSucc;
            if (sAnnoMese.Length == 7)
            {
                sAnno = sAnnoMese.Substring(0, 4);//yyyy
                sMese = sAnnoMese.Substring(sAnnoMese.Length - 2, 2);//mm
                if (sMese == "12")
                {
                    sAnno = (Convert.ToInt32(sAnno) + 1).ToString("00");
                    sMese = "01";
                }
                else
                {
                    sMese = (Convert.ToInt32(sMese) + 1).ToString("00");
                }
                sAnnoMeseSucc = sAnno + "-" + sMese;
            }
            else sAnnoMeseSucc = "";
            Logger.ScriviLogDebug();
            return sAnnoMeseSucc;//yyyy-mm
        }
        /// <summary>
        /// Builds a local timestamp without zero padding, so month 3, day 5 and hour 9 appear as
        /// "-3-5T9:" rather than two-digit fields. dateTimeNow gives the padded form.
        /// </summary>
        public string DataOra()
        {
            Logger.TracciaExtXSLT();
            DateTime d = DateTime.Now;
            string sOut = d.Year.ToString() + "-" + d.Month.ToString() + "-" + d.Day.ToString() + "T" + d.Hour.ToString() + ":" + d.Minute.ToString() + ":" + d.Second.ToString();
            Logger.ScriviLogDebug();
            return sOut;
        }
        /// <summary>
        /// Mirrors AnnoMeseSuccessivo going backwards. January rolls the year back, so "2024-01"
        /// gives "2023-12", and "2024-10" gives "2024-09". Any length other than seven returns an
        /// empty string.
        /// </summary>
        public string AnnoMesePrecedente(string sAnnoMese)// yyyy-mm
        {
            Logger.TracciaExtXSLT();
            string sAnno, sMese, sAnnoMesePrec;
            if (sAnnoMese.Length == 7)
            {
                sAnno = sAnnoMese.Substring(0, 4);//yyyy
                sMese = sAnnoMese.Substring(sAnnoMese.Length - 2, 2);//mm
                if (sMese == "01")
                {
                    sAnno = (Convert.ToInt32(sAnno) - 1).ToString("00");
                    sMese = "12";
                }
                else
                {
                    sMese = (Convert.ToInt32(sMese) - 1).ToString("00");
                }
                sAnnoMesePrec = sAnno + "-" + sMese;
            }
            else sAnnoMesePrec = "";
            Logger.ScriviLogDebug();
            return sAnnoMesePrec;//yyyy-mm
        }
        public bool CompatibilitaTipoLav(string TipoLav, string Dal, string strCC, string Qual1, string Qual2, string TC)
        {
            Logger.TracciaExtXSLT();
            // All six values are passed unchanged, and the result is whatever GestoreControlli
            // decides.
            bool bOut = this.m_GC.CompatibileTipoLav(TipoLav, Dal, strCC, Qual1, Qual2, TC);
            Logger.ScriviLogDebug();
            return bOut;
        }
        public int QuanteSettimane(string Dal, string Al)
        {
            Logger.TracciaExtXSLT();
            int qSettimane = this.m_GS.QuanteSettimane(Dal, Al);
            Logger.ScriviLogDebug();
            return qSettimane;
        }
        public int QuantiGiorni(string Dal, string Al)
        {
            Logger.TracciaExtXSLT();
            int qGiorni = this.m_GS.QuantiGiorni(Dal, Al);
            Logger.ScriviLogDebug();
            return qGiorni;
        }
        public bool CompatibilitaQualTC(string Qual1, string Qual2, string TipoContribuzione)
        {
            Logger.TracciaExtXSLT();
            bool b = this.m_GC.Compatibile(Qual1, Qual2, TipoContribuzione);
            Logger.ScriviLogDebug();
            return b;
        }
        /// <summary>
        /// Finds the record for a Matr and AnnoMese in CarContr/CarContr.xml under the base path
        /// and returns a new CaratteristicheContributive element rebuilt from it. The element is
        /// empty when the file is missing or no PosContributiva matches both values; only the first
        /// match in document order is used. Exceptions are logged and rethrown, so the caller gets
        /// either a node or an exception, never null.
        /// </summary>
        public XmlNode NodoUniEMensCCNew(string Matr, string AnnoMese)
        {
            Logger.TracciaExtXSLT();
            XmlDocument xdoc = new XmlDocument();
            XmlDocument xdocNew = new XmlDocument();
            XmlNode nxml;
            DateTime d;
            string sPercorsoControlliBase = string.IsNullOrEmpty(_rwPercorsoControlliBase) ? AppDomain.CurrentDomain.BaseDirectory : _rwPercorsoControlliBase;
            Utility utility = new Utility();

            try
            {
                nxml = xdocNew.CreateNode(XmlNodeType.Element, "CaratteristicheContributive", "");

                //////////
                string sPath = Path.Combine(Path.Combine(sPercorsoControlliBase, "CarContr"), "CarContr.xml");

                if (System.IO.File.Exists(sPath))
                {
                    xdoc.Load(sPath);

                    XmlNode xnode, nSVC;
                    string sSVC, sCA, sRaccUL;
                    string[] arrStringaCA, arrRaccUL;
                    string sUPR;
                    string[] arrUPR;
                    string s = "";

                    string sSelectNode = "";
                    // XPathLiteral keeps quotes in the values from ending the literal. The match
                    // is exact string equality on element text, so AnnoMese must be in the same
                    // form as the file.
                    sSelectNode = "//PosContributiva[Matricola = " + XPathLiteral(Matr) + " and AnnoMese = " + XPathLiteral(AnnoMese) + "]";
                    xnode = xdoc.SelectSingleNode(sSelectNode);
                    if (xnode != null)
                    {
                        XmlNode nodo = xnode;

                        s = "";

                        // PRE with value S always comes first; the order of the appends below is
                        // the order of children in the result.
                        s += "<PRE>S</PRE>";
                        // CSC, SedeCompetente, CodiceFiscaleAzienda, DataVariazioneStato,
                        // DataInizioAttivita, TipoCessazione, PresenzaSospensioni and
                        // PeriodiInterruzione are read without a null check. A record missing any
                        // of them throws NullReferenceException, which the outer handler logs and
                        // rethrows.
                        nSVC = nodo.SelectSingleNode("CSC");
                        sSVC = nSVC.InnerText;
                        // Values are concatenated as they are and only parsed at the InnerXml
                        // assignment, so source text containing < or & makes that assignment throw
                        // XmlException.
                        s = s + "<CSC>" + sSVC + "</CSC>";

                        //CA
                        try
                        {
                            sCA = nodo.SelectSingleNode("StringaCA").InnerText.Trim();
                        }
                        catch (Exception ex)
                        {
                            Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                            sCA = "";
                        }

                        if (sCA.Trim() != "")
                        {
                            // The whole string is trimmed but the items are not, so "A1, B2" gives
                            // <CA>A1</CA><CA> B2</CA>.
                            arrStringaCA = sCA.Split(",");
                            for (int x = 0; x <= arrStringaCA.Length - 1; x++)
                            {
                                s = s + "<CA>" + arrStringaCA[x] + "</CA>";
                            }
                        }

                        nSVC = nodo.SelectSingleNode("SedeCompetente");
                        sSVC = nSVC.InnerText;
                        s = s + "<SedeComp>" + sSVC + "</SedeComp>";

                        try
                        {
                            sRaccUL = nodo.SelectSingleNode("RaccUL").InnerText.Trim();
                        }
                        catch (Exception ex)
                        {
                            Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                            sRaccUL = "";
                        }

                        if (sRaccUL.Trim() != "")
                        {
                            // Same splitting as CA; each item becomes an untrimmed UO element.
                            arrRaccUL = sRaccUL.Split(",");
                            for (int x = 0; x <= arrRaccUL.Length - 1; x++)
                            {
                                s = s + "<UO>" + arrRaccUL[x] + "</UO>";
                            }
                        }

                        s = s + "<CFAzienda>" + nodo.SelectSingleNode("CodiceFiscaleAzienda").InnerText + "</CFAzienda>";

                        string sDVS = nodo.SelectSingleNode("DataVariazioneStato").InnerText;
                        // The date is copied only if it parses and its year is after 1900. Both
                        // "1900-01-01" and unparsable text give an empty Decorrenza, so the
                        // element is always present. The original text, not the parsed value, is
                        // what gets written.
                        if (DateTime.TryParse(sDVS, out d))
                        {
                            if (DateTime.Parse(sDVS).Year > 1900)
                            {
                                s = s + "<Decorrenza>" + sDVS + "</Decorrenza>";
                            }
                            else
                            {
                                s += "<Decorrenza />";
                            }
                        }
                        else
                        {
                            s += "<Decorrenza />";
                        }

                        string sDIA = nodo.SelectSingleNode("DataInizioAttivita").InnerText;
                        // Same rule as Decorrenza: an unparsable date or a year of 1900 or earlier
                        // gives an empty element.
                        if (DateTime.TryParse(sDIA, out d))
                        {
                            if (DateTime.Parse(sDIA).Year > 1900)
                            {
                                s = s + "<DataInizioAttivita>" + sDIA + "</DataInizioAttivita>";
                            }
                            else
                            {
                                s += "<DataInizioAttivita />";
                            }
                        }
                        else
                        {
                            s += "<DataInizioAttivita />";
                        }

                        // Aggiunta da versione 0.8.0 (20/01/2020)
                        // inserimento della data prelievo cco
                        if (!string.IsNullOrWhiteSpace(nodo.SelectSingleNode("DataPrelievoCarContrPC")?.InnerText))
                        {
                            string sDapc = nodo.SelectSingleNode("DataPrelievoCarContrPC").InnerText;
                            if (DateTime.TryParse(sDapc, out d))
                            {
                                if (DateTime.Parse(sDapc).Year > 1900)
                                {
                                    s = s + "<DataPrelievoCarContrPC>" + sDapc + "</DataPrelievoCarContrPC>";
                                }
                                else
                                {
                                    s += "<DataPrelievoCarContrPC />";
                                }
                            }
                            else
                            {
                                s += "<DataPrelievoCarContrPC />";
                            }
                        }

                        s = s + "<TipoCessazione>" + nodo.SelectSingleNode("TipoCessazione").InnerText + "</TipoCessazione>";

                        s = s + "<AziendaSospesaNelPeriodo>" + nodo.SelectSingleNode("PresenzaSospensioni").InnerText + "</AziendaSospesaNelPeriodo>";
                        // PeriodiInterruzione holds periods separated by | with four
                        // comma-separated fields each, mapped by position to Inizio,
                        // StatoIniziale, Fine and StatoFinale. For example, "a,b,c,d|e,f,g,h"
                        // gives two PeriodoInterruzione elements. A period with fewer than four
                        // fields throws IndexOutOfRangeException.
                        if (!String.IsNullOrEmpty(nodo.SelectSingleNode("PeriodiInterruzione").InnerText))
                        {
                            foreach (string arrD in nodo.SelectSingleNode("PeriodiInterruzione").InnerText.Split("|"))
                            {
                                string[] arrInt = arrD.Split(",");
                                s = s + "<PeriodoInterruzione Inizio=\"" + arrInt[0] + "\" StatoIniziale=\"" + arrInt[1] + "\" Fine=\"" + arrInt[2] + "\" StatoFinale=\"" + arrInt[3] + "\"/>";
                            }
                        }

                        try
                        {
                            sUPR = nodo.SelectSingleNode("UnitaProduttive").InnerText.Trim();
                        }
                        catch (Exception ex)
                        {
                            Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                            sUPR = "";
                        }

                        if (sUPR.Trim() != "")
                        {
                            arrUPR = sUPR.Split(",");
                            for (int x = 0; x <= arrUPR.Length - 1; x++)
                            {
                                // Unlike CA and UO, each UP item is trimmed, so "U1, U2" gives
                                // <UP>U2</UP> for the second item.
                                s = s + "<UP>" + arrUPR[x].Trim() + "</UP>";
                            }
                        }

                        // Assigning InnerXml parses the whole accumulated string as children of
                        // the new element; a fragment that is not well-formed throws here.
                        nxml.InnerXml = s;
                    }
                }

                //////////
            }
            catch (Exception ex)
            {
                nxml = null;
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }

            Logger.ScriviLogDebug();

            return nxml;
        }
        /// <summary>
        /// Looks up the principal DMAG record (TipoRichiesta 'P') in CarContr_DMAG.xml, which sits
        /// directly under the base path rather than in a subfolder. It returns an empty
        /// CarContrPosAgri element when the file is missing or nothing matches. Errors are logged
        /// and rethrown.
        /// </summary>
        public XmlNode NodoUniEMensCCPosAgri(string CIDA, string AnnoMese, string CodiceFiscaleAziendaDich)
        {
            Logger.TracciaExtXSLT();
            XmlDocument xdoc = new XmlDocument();
            XmlDocument xdocNew = new XmlDocument();
            XmlNode nxml;
            string sPercorsoControlliBase = string.IsNullOrEmpty(_rwPercorsoControlliBase) ? AppDomain.CurrentDomain.BaseDirectory : _rwPercorsoControlliBase;
            Utility utility = new Utility();

            try
            {
                nxml = xdocNew.CreateNode(XmlNodeType.Element, "CarContrPosAgri", "");

                //////////
                string sPath = Path.Combine(sPercorsoControlliBase, "CarContr_DMAG.xml");

                if (System.IO.File.Exists(sPath))
                {
                    xdoc.Load(sPath);

                    XmlNode xnode;
                    string sSelectNode = "";
                    // Every - and / is removed from AnnoMese, so "2024-03" and "2024/03" both
                    // match AnnoMeseDenuncia "202403". CIDA and the fiscal code are compared
                    // exactly.
                    sSelectNode = "//PosDMAGCC[CIDA = " + XPathLiteral(CIDA) + " and AnnoMeseDenuncia = " + XPathLiteral(AnnoMese.Replace("-", "").Replace("/", "")) + " and CodiceFiscaleAziendaDich = " + XPathLiteral(CodiceFiscaleAziendaDich) + " and TipoRichiesta = 'P']";
                    xnode = xdoc.SelectSingleNode(sSelectNode);
                    if (xnode != null)
                    {
                        string s = "";
                        // Esito must exist, because there is no null check. Esito and MotivoErrore
                        // are written only when Esito differs from "0", so a record with Esito "0"
                        // has neither element.
                        if (xnode.SelectSingleNode("Esito").InnerText != "0")
                        {
                            s += ManageXmlNode(xnode, "Esito");
                            s += ManageXmlNode(xnode, "MotivoErrore");
                        }
                        // The output element is CodiceFiscaleAzienda, but its value comes from
                        // CodiceFiscaleAziendaDich in the record.
                        s += ManageXmlNode(xnode, "CodiceFiscaleAzienda", "CodiceFiscaleAziendaDich");
                        s += ManageXmlNode(xnode, "CodiceIstatAzienda");
                        s += ManageXmlNode(xnode, "CodiceProgressivoAzienda");
                        s += ManageXmlNode(xnode, "TipoDitta1");
                        // A TipoDitta2 of exactly "00" becomes an empty element, the same as a
                        // missing node.
                        s += ManageXmlNodeWithNullValue(xnode, "TipoDitta2", null, "00");
                        s += ManageXmlNode(xnode, "Cognome");
                        s += ManageXmlNode(xnode, "Nome");
                        s += ManageXmlNode(xnode, "AziendaSomministratrice");
                        // Both list helpers return an empty string when their source list is
                        // missing or empty, so their wrapper element is then left out entirely.
                        s += NodoUniEMensCCPosAgriListaCIDACod(xnode);
                        s += NodoUniEMensCCPosAgriListaCodAg(xnode);

                        // Each missing address field becomes an empty element, so InfoAnag always
                        // has nine children.
                        s += "<InfoAnag>";
                        s += ManageXmlNode(xnode, "DenominazioneUrbanistica");
                        s += ManageXmlNode(xnode, "Indirizzo");
                        s += ManageXmlNode(xnode, "Civico");
                        s += ManageXmlNode(xnode, "Edificio");
                        s += ManageXmlNode(xnode, "Frazione");
                        s += ManageXmlNode(xnode, "CodiceIstatResidenza");
                        s += ManageXmlNode(xnode, "ProvinciaResidenza");
                        s += ManageXmlNode(xnode, "CAPResidenza");
                        s += ManageXmlNode(xnode, "ComuneResidenza");
                        s += "</InfoAnag>";
                        nxml.InnerXml = s;
                    }
                }

                //////////
            }
            catch (Exception ex)
            {
                nxml = null;
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }

            Logger.ScriviLogDebug();

            return nxml;
        }

        /// <summary>
        /// Builds an XPath 1.0 string literal; null counts as empty and gives ''. Text without an
        /// apostrophe goes in single quotes. Text with an apostrophe but no double quote goes in
        /// double quotes, e.g. l'anno gives "l'anno". Text with both is split at each apostrophe
        /// into concat, e.g. a'b"c gives concat('a',"'",'b"c').
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null)
            { value = ""; }
            if (!value.Contains("'"))
            { return "'" + value + "'"; }
            if (!value.Contains("\""))
            { return "\"" + value + "\""; }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Writes one element named elementName, built from the first child named
        /// sourceElementName, which defaults to elementName. A present node gives escaped text, and
        /// empty text gives &lt;X&gt;&lt;/X&gt;. A missing node gives a self-closing element, so
        /// the element is always present.
        /// </summary>
        private string ManageXmlNode(XmlNode sourceNode, string elementName, string sourceElementName = null)
        {
            string sOut = string.Empty;

            if (sourceElementName == null)
            { sourceElementName = elementName; }
            if (sourceNode.SelectSingleNode(sourceElementName) is XmlNode xnode)
            {
                string value = PulisciValoreNodo(xnode.InnerText);

                sOut += $"<{elementName}>" + value + $"</{elementName}>";
            }
            else
            { sOut += $"<{elementName}/>"; }

            Logger.ScriviLogDebug();
            return sOut;
        }
        /// <summary>
        /// Pulisce i valori dei nodi in input per eliminare caratteri speciali.
        /// </summary>
        /// <param name="valore"></param>
        /// <returns></returns>
        private string PulisciValoreNodo(string valore)
        {
            // WriteString replaces &, < and > with entity references, so "A&B" becomes "A&amp;B"
            // and the result can be placed inside InnerXml. Characters are replaced by entities,
            // not removed.
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            {
                using (XmlTextWriter xwriter = new XmlTextWriter(sw))
                {
                    xwriter.WriteString(valore);
                    Logger.ScriviLogDebug();
                    return sb.ToString();
                }
            }
        }
        /// <summary>
        /// Works like ManageXmlNode, but a node whose text equals nullReferenceValue (default empty
        /// string) also becomes an empty element, e.g. "00" for TipoDitta2. Otherwise the text
        /// written is xnode.InnerText itself.
        /// </summary>
        private string ManageXmlNodeWithNullValue(XmlNode sourceNode, string elementName, string sourceElementName = null, string nullReferenceValue = "")
        {
            string sOut = string.Empty;
            if (sourceElementName == null)
            { sourceElementName = elementName; }

            if (sourceNode.SelectSingleNode(sourceElementName) is XmlNode xnode)
            {
                if (xnode.InnerText != nullReferenceValue)
                {
                    string prova = PulisciValoreNodo(xnode.InnerText);
                    sOut += $"<{elementName}>" + xnode.InnerText + $"</{elementName}>";
                }
                else
                { sOut += $"<{elementName}/>"; }
            }
            else
            { sOut += $"<{elementName}/>"; }

            Logger.ScriviLogDebug();
            return sOut;
        }

        /// <summary>
        /// Reads ListaCIDACod as a flat comma list of pairs, fiscal code first and CIDA second. For
        /// example, "CF1,C1,CF2,C2" gives two AzCod elements, each with CidaCod before CFCod. An
        /// odd item count makes list[x + 1] throw IndexOutOfRangeException. The wrapper is named
        /// ListaAzCod; with no node or no items the method returns an empty string instead.
        /// </summary>
        private string NodoUniEMensCCPosAgriListaCIDACod(XmlNode sourceNode)
        {
            string sOut = string.Empty;
            string elementName = "ListaCIDACod";
            sOut = $"<ListaAzCod>";
            if (sourceNode.SelectSingleNode(elementName) is XmlNode xnode)
            {
                string allItems = xnode.InnerText;
                allItems = FixInput(allItems);
                if (!string.IsNullOrEmpty(allItems))
                {
                    string[] list = allItems.Split(",");
                    for (int x = 0; x <= list.Length - 1; x += 2)
                    {
                        sOut += $"<AzCod>";
                        sOut += $"<CidaCod>{list[x + 1]}</CidaCod>";
                        sOut += $"<CFCod>{list[x]}</CFCod>";
                        sOut += $"</AzCod>";
                    }
                }
            }
            sOut += $"</ListaAzCod>";
            Logger.ScriviLogDebug();
            return (sOut == "<ListaAzCod></ListaAzCod>") ? string.Empty : sOut;
        }
        /// <summary>
        /// Trims whitespace and removes at most one leading and one trailing comma: ",A,B," gives
        /// "A,B", but ",,A" gives ",A". Null and empty input are returned unchanged.
        /// </summary>
        private string FixInput(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {

                input = input.Trim();
                if (input.StartsWith(","))
                { input = input.Substring(1); }
                if (input.EndsWith(","))
                { input = input.Substring(0, input.Length - 1); }
            }
            Logger.ScriviLogDebug();
            return input;
        }
        /// <summary>
        /// Each comma-separated item becomes an untrimmed CodAg element, and doubled commas give
        /// empty CodAg elements; "X,Y" gives two. The method returns an empty string when the node
        /// is missing or blank.
        /// </summary>
        private string NodoUniEMensCCPosAgriListaCodAg(XmlNode sourceNode)
        {
            string sOut = string.Empty;
            string elementName = "ListaCodAg";
            sOut = $"<{elementName}>";
            if (sourceNode.SelectSingleNode(elementName) is XmlNode xnode)
            {
                string allItems = xnode.InnerText;
                allItems = FixInput(allItems);
                if (!string.IsNullOrEmpty(allItems))
                {
                    string[] list = allItems.Split(",");
                    for (int x = 0; x <= list.Length - 1; x++)
                    {
                        sOut += $"<CodAg>{list[x]}</CodAg>";
                    }

                }
            }
            sOut += $"</{elementName}>";
            Logger.ScriviLogDebug();
            return (sOut == $"<{elementName}></{elementName}>") ? string.Empty : sOut;
        }

        /// <summary>
        /// Uses the same file and filter shape as NodoUniEMensCCPosAgri, but with TipoRichiesta
        /// 'S', and matches the given fiscal code against CodiceFiscaleAziendaDich. It outputs only
        /// the Somm identification fields. TipoDitta2Somm goes through ManageXmlNode, so "00" is
        /// written as a value. The result is an empty CarContrPosAgriSomm when the file is missing
        /// or nothing matches.
        /// </summary>
        public XmlNode NodoUniEMensCCPosAgriSomm(string CIDA, string AnnoMese, string CodiceFiscaleAziendaSommDich)
        {
            Logger.TracciaExtXSLT();
            XmlDocument xdoc = new XmlDocument();
            XmlDocument xdocNew = new XmlDocument();
            XmlNode nxml;
            string sPercorsoControlliBase = string.IsNullOrEmpty(_rwPercorsoControlliBase) ? AppDomain.CurrentDomain.BaseDirectory : _rwPercorsoControlliBase;
            Utility utility = new Utility();

            try
            {
                nxml = xdocNew.CreateNode(XmlNodeType.Element, "CarContrPosAgriSomm", "");

                //////////
                string sPath = Path.Combine(sPercorsoControlliBase, "CarContr_DMAG.xml");

                if (System.IO.File.Exists(sPath))
                {
                    xdoc.Load(sPath);

                    XmlNode xnode;
                    string sSelectNode = "";
                    sSelectNode = "//PosDMAGCC[CIDA = " + XPathLiteral(CIDA) + " and AnnoMeseDenuncia = " + XPathLiteral(AnnoMese.Replace("-", "").Replace("/", "")) + " and CodiceFiscaleAziendaDich = " + XPathLiteral(CodiceFiscaleAziendaSommDich) + " and TipoRichiesta = 'S']";
                    xnode = xdoc.SelectSingleNode(sSelectNode);
                    if (xnode != null)
                    {
                        string s = "";
                        if (xnode.SelectSingleNode("Esito").InnerText != "0")
                        {
                            s += ManageXmlNode(xnode, "Esito");
                            s += ManageXmlNode(xnode, "MotivoErrore");
                        }
                        s += ManageXmlNode(xnode, "CodiceFiscaleAziendaSomm");
                        s += ManageXmlNode(xnode, "CodiceIstatAziendaSomm");
                        s += ManageXmlNode(xnode, "CodiceProgressivoAziendaSomm");
                        s += ManageXmlNode(xnode, "TipoDitta1Somm");
                        s += ManageXmlNode(xnode, "TipoDitta2Somm");

                        nxml.InnerXml = s;
                    }
                }

                //////////
            }
            catch (Exception ex)
            {
                nxml = null;
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }

            Logger.ScriviLogDebug();

            return nxml;
        }

        /// <summary>
        /// Returns the Denominazione child of the matching PosSportSpet. When no record matches,
        /// the result is a new Denominazione element with empty text. When the record exists but
        /// lacks that child, the result is null.
        /// </summary>
        public XmlNode NodoUniEMensCCEnpals_Denominazione(string CodiceGruppo, string NumeroAttivita, string AnnoMese)
        {
            Logger.TracciaExtXSLT();
            XmlNode xnodeOut = GetNodeElement(GetNodoPosSportSpet(CodiceGruppo, NumeroAttivita, AnnoMese), "Denominazione", "");

            Logger.ScriviLogDebug();
            return xnodeOut;
        }
        /// <summary>
        /// A null node gives a detached element holding defaultValue; a present node gives its
        /// first child named nodeName, or null if there is none.
        /// </summary>
        private XmlNode GetNodeElement(XmlNode node, string nodeName, string defaultValue)
        {
            XmlNode xnodeOut = null;
            if (node != null)
            {
                xnodeOut = node.SelectSingleNode(nodeName);
            }
            else
            {
                xnodeOut = CreateNode(nodeName, defaultValue);
            }

            Logger.ScriviLogDebug();
            return xnodeOut;
        }
        /// <summary>
        /// The element belongs to a throwaway XmlDocument, so a caller must ImportNode it before
        /// inserting it into another document.
        /// </summary>
        private XmlNode CreateNode(string nodeName, string nodeValue)
        {
            XmlNode xnodeOut = new XmlDocument().CreateNode(XmlNodeType.Element, nodeName, "");
            xnodeOut.InnerText = nodeValue;

            Logger.ScriviLogDebug();
            return xnodeOut;
        }
        /// <summary>
        /// Reloads CarContr_Enpals.xml on each call and returns the first PosSportSpet matching all
        /// three values, or null if the file is missing or nothing matches. Unlike the DMAG
        /// lookups, AnnoMese is compared with Periodo exactly as given.
        /// </summary>
        private XmlNode GetNodoPosSportSpet(string CodiceGruppo, string NumeroAttivita, string AnnoMese)
        {
            string sPercorsoControlliBase = string.IsNullOrEmpty(_rwPercorsoControlliBase) ? AppDomain.CurrentDomain.BaseDirectory : _rwPercorsoControlliBase;
            string file = Path.Combine(sPercorsoControlliBase, "CarContr_Enpals.xml");
            XmlNode xnodeOut = null;
            if (File.Exists(file))
            {
                var xdoc = new XmlDocument();
                xdoc.Load(file);
                string sSelectNode = "";

                sSelectNode = string.Format("//PosSportSpet[CodiceGruppo={0} and NumeroAttivita={1} and Periodo={2}]",
                                             XPathLiteral(CodiceGruppo), XPathLiteral(NumeroAttivita), XPathLiteral(AnnoMese));


                xnodeOut = xdoc.SelectSingleNode(sSelectNode);
            }

            Logger.ScriviLogDebug();
            return xnodeOut;
        }
        /// <summary>
        /// Same lookup as the Denominazione method, for CodiceCategoria; reading both fields loads
        /// the file twice.
        /// </summary>
        public XmlNode NodoUniEMensCCEnpals_CodiceCategoria(string CodiceGruppo, string NumeroAttivita, string AnnoMese)
        {
            Logger.TracciaExtXSLT();
            XmlNode xnodeOut = GetNodeElement(GetNodoPosSportSpet(CodiceGruppo, NumeroAttivita, AnnoMese), "CodiceCategoria", "");

            Logger.ScriviLogDebug();
            return xnodeOut;
        }

        public bool IncompatibilitaQual3TC(string Qual3, string TipoContribuzione, string Qdata)
        {
            Logger.TracciaExtXSLT();
            // The string arguments are forwarded in the same order and the boolean result is
            // returned as is.
            bool bOut = this.m_GC.IncompatibileQ3TC(Qual3, TipoContribuzione, Qdata);
            Logger.ScriviLogDebug();
            return bOut;
        }

        /// <summary>
        /// Uses the static GestoreControlliNew set up in the constructor, while ValiditaCodice
        /// below uses this instance's GestoreControlli. Both return their checker's int unchanged,
        /// without debug logging or exception handling here.
        /// </summary>
        public int ValiditaCodiceNew(string tipoCodice, string codice, string annomese, string attributo = "")
        {
            Logger.TracciaExtXSLT();
            return GestoreControlliNew.ValiditaCodice(tipoCodice, codice, annomese, attributo);
        }
        public int ValiditaCodice(string TipoCodice, string codice, string AnnoMese, string attributo = "")
        {
            Logger.TracciaExtXSLT();
            return this.m_GC.ValiditaCodice(TipoCodice, codice, AnnoMese, attributo);
        }

        /// <summary>
        /// Input that starts with MATRINPS is returned unchanged with no check. Other input goes
        /// through CodiceFiscale, returning CodiceFiscaleValidato when Esatto is true and an empty
        /// string otherwise. Null input throws at Length and is logged and rethrown; the finally
        /// block logs Fine on every path.
        /// </summary>
        public string CodiceFiscaleEsatto(string scodFisc)
        {
            Logger.TracciaExtXSLT();
            Logger.ScriviLogDebug("Controllo il Codice Fiscale - " + scodFisc);
            try
            {
                Logger.ScriviLogDebug("Inizio - scodFisc: " + scodFisc);
                if (scodFisc.Length >= 8 && scodFisc.Substring(0, 8) == "MATRINPS")
                    return scodFisc;
                else
                {
                    CodiceFiscale codiceFiscale = new CodiceFiscale();
                    codiceFiscale.CodiceFiscale1 = scodFisc;
                    if (codiceFiscale.Esatto)
                    {
                        return codiceFiscale.CodiceFiscaleValidato;
                    }
                    else return "";
                }
            }
            catch (Exception ex)
            {
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }
            finally
            {
                Logger.ScriviLogDebug("Fine");
            }
        }
        /// <summary>
        /// Returns MatricolaValidata when Matricola.MatricolaEsatta accepts the input, otherwise an
        /// empty string. Exceptions are logged and rethrown.
        /// </summary>
        public string MatricolaEsatta(string sMatr)
        {
            Logger.ScriviLogDebug("Esegui i Controlli per la Matricola " + sMatr + " ");
            try
            {
                Logger.ScriviLogDebug("Inizio - sMatr: " + sMatr);
                Matricola matr = new Matricola();
                if (matr.MatricolaEsatta(sMatr))
                {
                    return matr.MatricolaValidata;
                }
                else return "";
            }
            catch (Exception ex)
            {
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }
            finally
            {
                Logger.ScriviLogDebug("Fine");
            }
        }
        /// <summary>
        /// Debug lines are written before and after the call; exceptions from GestoreSettimane are
        /// logged and rethrown.
        /// </summary>
        public bool SettimanaMese(int IdSettimana, string AnnoMese)
        {
            Logger.TracciaExtXSLT();
            try
            {
                Logger.ScriviLogDebug($"Inizio - IdSettimana: {IdSettimana}, AnnoMese: {AnnoMese}");
                return this.m_GS.SettimanaMese(IdSettimana, AnnoMese);
            }
            catch (Exception ex)
            {
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }
            finally
            {
                Logger.ScriviLogDebug("Fine");
            }
        }
        /// <summary>
        /// Splits a compact date: the last two characters are the day and the first six are the
        /// year-month, so "20240315" gives day 15 and "202403". A non-numeric day throws
        /// FormatException and input shorter than six characters throws
        /// ArgumentOutOfRangeException; both are logged and rethrown.
        /// </summary>
        public int GetSettimanabyGiorno(string AnnoMeseGiorno)
        {
            Logger.TracciaExtXSLT();
            try
            {
                Logger.ScriviLogDebug("Inizio - AnnoMeseGiorno: " + AnnoMeseGiorno);
                int gg = int.Parse(AnnoMeseGiorno.Substring(AnnoMeseGiorno.Length - 2));
                string AnnoMese = AnnoMeseGiorno.Substring(0, 6);
                return this.m_GS.GetIdSettimanabyGG(gg, AnnoMese);
            }
            catch (Exception ex)
            {
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }
            finally
            {
                Logger.ScriviLogDebug("Fine");
            }
        }
        /// <summary>
        /// A non-numeric year does not throw: TryParse leaves 0, and that 0 is passed on as the
        /// year. Mese defaults to 0 and is passed as it is.
        /// </summary>
        public string InizioFineSettimana(int IdSettimana, string Anno, int Mese = 0)
        {
            Logger.TracciaExtXSLT();
            try
            {
                Logger.ScriviLogDebug($"Inizio - IdSettimana: {IdSettimana}, Anno: {Anno}, Mese: {Mese}");
                int.TryParse(Anno, out int AnnoDenuncia);
                return this.m_GS.InizioFineSettimana(IdSettimana, AnnoDenuncia, Mese);
            }
            catch (Exception ex)
            {
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }
            finally
            {
                Logger.ScriviLogDebug("Fine");
            }
        }
        /// <summary>
        /// Converts a date string to an int. Ten characters read as yyyy-mm-dd give yyyymmdd, e.g.
        /// "2024-03-15" gives 20240315. Seven characters give yymm from the last two year digits,
        /// e.g. "2024-03" gives 2403. Other lengths or non-numeric parts give 0.
        /// </summary>
        public int AnnoMeseGiorno(string data)
        {
            Logger.TracciaExtXSLT();
            try
            {
                Logger.ScriviLogDebug("Inizio - data: " + data);
                int outN = 0;
                if (data.Length == 10)//yyyy-mm-dd
                { int.TryParse(data.Substring(0, 4) + data.Substring(5, 2) + data.Substring(data.Length - 2), out outN); }
                else if (data.Length == 7)
                { int.TryParse(data.Substring(2, 2) + data.Substring(5, 2), out outN); }
                return outN;
            }
            catch (Exception ex)
            {
                Logger.ScriviLogErrore("eccezione landerio-ex-xslt", ex);
                throw;
            }
            finally
            {
                Logger.ScriviLogDebug("Fine");
            }
        }
        /// <summary>
        /// Takes the month from the last two characters, so "2024-03" gives 3. Other lengths or
        /// non-numeric text give 0 without throwing, unlike GiorniMese.
        /// </summary>
        public int MeseDenuncia(string AnnoMese) //yyyy-mm
        {
            Logger.TracciaExtXSLT();
            int outN = 0;
            if (AnnoMese.Length == 7)
            { int.TryParse(AnnoMese.Substring(AnnoMese.Length - 2), out outN); }
            return outN;
        }
        public int QuanteSettimaneMese(string AnnoMese) //yyyy-mm
        {
            Logger.TracciaExtXSLT();
            // The week count comes entirely from GestoreSettimane.
            int qSettimane = this.m_GS.QuanteSettimaneMese(AnnoMese);
            Logger.ScriviLogDebug();
            return qSettimane;
        }
        public int[] SettimaneDelMese(string AnnoMeseDenuncia)
        {
            Logger.TracciaExtXSLT();
            int[] sOut = this.m_GS.SettimaneDelMese(AnnoMeseDenuncia);
            Logger.ScriviLogDebug();
            return sOut;
        }
        public string GetVersion()
        {
            return version;
        }
        /// <summary>
        /// Stores the text for GetVersion and always returns false.
        /// </summary>
        public bool SetVersion(string v)
        {
            version = v;
            return false;
        }

        /// <summary>
        /// Formats local DateTime.Now with zero-padded fields and adds Z as literal text; no
        /// conversion to UTC takes place.
        /// </summary>
        public string dateTimeNow()
        {
            return System.DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
        }

        /// <summary>
        /// Reverses cf, places it between a fixed six-character prefix and suffix, and hashes the
        /// UTF-8 bytes with SHA-256. The 32 bytes become 64 uppercase hex digits, so cf "ABC" is
        /// hashed as prefix + "CBA" + suffix. The hash goes to
        /// GestoreControlli.AdesioneCodiceFiscale and its answer is returned. Letter case is kept,
        /// so differently cased input gives a different hash, and null or empty cf returns false
        /// without calling the checker.
        /// </summary>
        public bool AdesioneCodiceFiscale(string cf)
        {
            bool bOut = false;
            if (!string.IsNullOrEmpty(cf))
            {
                char[] nonReversedChrs = cf.ToCharArray();
                Array.Reverse(nonReversedChrs);
                string reversed = new string(nonReversedChrs);

                string extractedString = "579345" + reversed + "QPTGBV";

                // calcolo SHA256
                var sha256 = new SHA256Managed();
                StringBuilder sb = new StringBuilder();
                foreach (Byte b in sha256.ComputeHash(Encoding.UTF8.GetBytes(extractedString)))
                    sb.Append(b.ToString("x2"));

                string hashRes = sb.ToString().ToUpper();

                { Logger.TracciaExtXSLT(); }
                bOut = this.m_GC.AdesioneCodiceFiscale(hashRes);
                Logger.ScriviLogDebug();
            }
            return bOut;
        }
    }
}
