/*
 * Keeps the coded-value table in memory so that validity checks need not reread XML. Init loads
 * Codici.xml into a static DBCodici, which holds one Codice per child element of the single CODICI
 * node, keyed by name and ASCENDENTE, each with its Elemento rows. ValiditaCodice then answers
 * from that store with the result codes 0, 1 and 9. Init must run before ValiditaCodice, and a
 * later Init replaces the whole store.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace LANDERIO.Validatore.FENVIRIO
{
    public class GestoreControlliNew
    {
        static DBCodici cods = null;
        static string alternativeUrl;
        static string alternativeBasePath;
        public static void Init()
        {
            // An empty base path makes Path.Combine return the bare relative path, which is
            // resolved against the current directory.
            LoadCodici(string.Empty);
        }


        public static void Init(String basePath)
        {
            LoadCodici(basePath);
        }

        public static void Init(String basePath, String url)
        {
            // The URL is stored before loading because ResolveFileUrl uses it when no local file
            // exists. The other overloads leave alternativeUrl as an earlier call set it, or null.
            alternativeUrl = url;
            LoadCodici(basePath);
        }

        private static bool LoadCodici(String basePath)
        {
            bool ret = false;

            try
            {
                // Any previous store is emptied and replaced, so reloading does not accumulate
                // codes.
                if (cods != null)
                {
                    cods.Clear();
                    cods = null;
                }
                cods = new DBCodici();

                XmlDocument xdoc = new XmlDocument();
                // This must be set before ResolveFileUrl runs, since that method combines it with
                // the relative path.
                alternativeBasePath = basePath;
                xdoc.Load(ResolveFileUrl("ValoriCodificati", @"Controlli\XML\Codici.xml"));
                XmlNodeList nodes = xdoc.SelectNodes("//CODICI");
                // Exactly one CODICI node is expected; otherwise the store stays empty and every
                // lookup returns 9.
                if (nodes.Count == 1)
                {
                    foreach (XmlNode node in nodes[0].ChildNodes)
                    {
                        //nel caso di XmlConvert.Serialize il documento xml ha dei nodi di tipo Comment
                        if (node.NodeType == XmlNodeType.Element)
                        {
                            cods.AddCodice(new Codice(node));
                        }
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

            return ret;
        }

        public static string ResolveFileUrl(String ChiaveFileConfigurazione, String PathRelativo)
        {
            string File_PercorsoControlli = Path.Combine(alternativeBasePath, PathRelativo);
            if (File.Exists(File_PercorsoControlli))
            {
                return File_PercorsoControlli;
            }
            else
            {
                File_PercorsoControlli = File_PercorsoControlli.Replace('\\', '/');
                if (File.Exists(File_PercorsoControlli))
                {
                    return File_PercorsoControlli;
                }
                else
                {
                    // With no URL set, the null concatenates as empty and the result is the bare
                    // relative path.
                    return alternativeUrl + PathRelativo;
                }
            }
        }

        public static int ValiditaCodice(String TipoCodice, String codice, String AnnoMese, String attributo = "")
        {

            // Init must have run first; until then cods is null.
            return cods.ValiditaCodiceNew(TipoCodice, codice, AnnoMese, attributo);

        }
    }
    public class Codice
    {
        public string Name;
        public string Ascendente;
        public List<Elemento> Elementi = new List<Elemento>();

        public Codice(XmlNode node)
        {
            Name = node.Name;
            // Without the attribute, Ascendente stays null, which string.Format writes as empty.
            // The key is then "Name|", which matches the default empty attributo.
            if (node.Attributes != null && node.Attributes["ASCENDENTE"] != null)
                Ascendente = node.Attributes["ASCENDENTE"].InnerText;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    // Every child element must contain Dal, Al, Cod and Descr; if one is missing,
                    // the indexer returns null and the constructor fails.
                    String Dal = childNode["Dal"].InnerText;
                    String Al = childNode["Al"].InnerText; ;
                    String Cod = childNode["Cod"].InnerText; ;
                    String Descr = childNode["Descr"].InnerText; ;
                    AddElemento(Dal, Al, Cod, Descr);
                }


            }
        }

        void AddElemento(string pDal, string pAl, string pCod, string pDescr)
        {
            Elementi.Add(new Elemento(pDal, pAl, pCod, pDescr));
        }
    }

    public class Elemento
    {
        public String Dal;
        public String Al;
        public String Cod;
        public String Descr;


        public Elemento(string pDal, string pAl, string pCod, string pDescr)
        {
            Dal = pDal;
            Al = pAl;
            Cod = pCod;
            Descr = pDescr;
        }
    }

    public class DBCodici
    {
        /// <summary>
        /// Keys use the "Name|Ascendente" form, built in AddCodice and rebuilt in
        /// ValiditaCodiceNew, so both places must use the same format.
        /// </summary>
        Dictionary<string, Codice> Codici = new Dictionary<string, Codice>();
        public Codice AddCodice(Codice pCod)
        {
            String _key = string.Format("{0}|{1}", pCod.Name, pCod.Ascendente);
            // Dictionary.Add rejects a duplicate key, so two codes with the same name and
            // ASCENDENTE make loading throw.
            Codici.Add(_key, pCod);
            return Codici[_key];
        }
        public void Clear()
        {
            Codici.Clear();
        }
        public int ValiditaCodiceNew(String TipoCodice, String codice, String AnnoMese, String attributo = "")
        {
            Codice returnCodice;
            DBCodici returnDataSet;
            DateTime myAnnoMese;
            int retval = 9;

            returnDataSet = new DBCodici();
            try
            {
                if (AnnoMese != "")
                {
                    // The reference date is the last day of the given month, or 31 January of the
                    // current year when AnnoMese is empty.
                    myAnnoMese = DateTime.ParseExact(AnnoMese, "yyyyMM", CultureInfo.InvariantCulture);
                    int Gg = System.DateTime.DaysInMonth(myAnnoMese.Year, myAnnoMese.Month);
                    myAnnoMese = new DateTime(myAnnoMese.Year, myAnnoMese.Month, Gg);
                }
                else
                {
                    myAnnoMese = new DateTime(System.DateTime.Now.Year, 1, 31);
                }


                // An unknown type leaves returnCodice null, so 9 is returned. Cod is compared
                // exactly, without trimming.
                Codici.TryGetValue(string.Format("{0}|{1}", TipoCodice, attributo), out returnCodice);

                if (returnCodice != null)
                {
                    var el = returnCodice.Elementi.FindAll(e => { return e.Cod == codice; });
                    if (el != null && el.Count > 0)
                    {
                        // The result is 0 when any element with this code has Dal and Al enclosing
                        // the date, ends included, and 1 when none does. Both dates are parsed
                        // with the current culture.
                        retval = el.Exists(e=> 
                        {
                            return DateTime.Parse(e.Dal) <= myAnnoMese && DateTime.Parse(e.Al) >= myAnnoMese;
                        }) ? 0 : 1;
                    }
                }

                return retval;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }


}
