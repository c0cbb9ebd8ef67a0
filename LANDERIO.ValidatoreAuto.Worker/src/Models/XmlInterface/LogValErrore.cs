/*
 * Models one validator error and turns its denuncia keys into lookups against the extended-checks
 * XML file. LogVal.Restore fills Chiavi and Argomenti. TipoDenuncia then classifies the error by
 * which key names are present, and ChiaveDenuncia and ChiaveXPathDenuncia use that type to build a
 * comma-joined key or an XPath expression from the key values. Forza uses that XPath to find the
 * matching denuncia in the file at ix.Ambiente.File_CheckControlliEstesiPath, marks it as forced
 * with a code, saves a copy and points the path at it. Equals compares two errors
 * case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// Modello classe Errore del file XML di Validatore
    /// </summary>
    [XmlRoot("Errore")]
    public class LogValErrore
    {
        /// <summary>
        /// Identificativo errore del validatore es. EUL-00008
        /// </summary>
        [XmlAttribute("iderr")]
        public string iderr { get; set; }
        /// <summary>
        /// Gravità errore es. ERRORE | WARNING
        /// </summary>
        [XmlAttribute("gravita")]
        public string gravita { get; set; }
        /// <summary>
        /// Contesto esecuzione controllo es. CheckUnitario | CheckPericoloso | RuleEngine
        /// </summary>
        [XmlAttribute("contesto")]
        public string contesto { get; set; }
        /// <summary>
        /// Messaggio di errore
        /// </summary>
        [XmlElement("Msg")]
        public string Msg { get; set; }
        /// <summary>
        /// Elenco chiavi denuncia
        /// </summary>
        [XmlElement("Chiave")]
        public List<LogValChiave> Chiavi { get; set; }
        /// <summary>
        /// Elenco argomenti dell'errore
        /// </summary>
        [XmlElement("Argomento")]
        public List<LogValArg> Argomenti { get; set; }
        /// <summary>
        /// Anno Mese della denuncia a cui l'errore si riferisce
        /// </summary>
        [XmlIgnore]
        public string AnnoMeseDenuncia { get; set; }
        /// <summary>
        /// CF Azienda della denuncia a cui l'errore si riferisce
        /// </summary>
        [XmlIgnore]
        public string CFAzienda { get; set; }
        /// <summary>
        /// Matricola della denuncia a cui l'errore si riferisce
        /// </summary>
        [XmlIgnore]
        public string Matricola { get; set; }
        /// <summary>
        /// CF Lavoratore della denuncia a cui l'errore si riferisce
        /// </summary>
        [XmlIgnore]
        public string CFLavoratore { get; set; }
        /// <summary>
        /// Indice record del dettaglio a cui si riferisce l'errore
        /// </summary>
        [XmlIgnore]
        public string riga { get; set; }
        /// <summary>
        /// Indice campo del record dettaglio a cui si riferisce l'errore
        /// </summary>
        [XmlIgnore]
        public string pos { get; set; }
        /// <summary>
        /// Testo dell'errore di validazione riscontrato
        /// </summary>
        [XmlText]
        public string ErroreValidazione { get; set; }

        /// <summary>
        /// Costruttore
        /// </summary>
        public LogValErrore()
        {
            // Both lists start empty, so TipoDenuncia can count keys and Restore can add to them
            // without null checks.
            this.Chiavi = new List<LogValChiave>();
            this.Argomenti = new List<LogValArg>();
        }
        /// <summary>
        /// Restituisce l'attuale tipo di denuncia a cui si riferisce l'errore
        /// </summary>
        public TipoDenuncia TipoDenuncia
        {
            // Classifies by key name, ignoring case. No keys gives Nessuno. A CFLavoratore key
            // gives Individuale and is tested first, so it wins even when CIDA is also present. A
            // CIDA key gives PosAgri. Any other non-empty set, such as AnnoMeseDenuncia plus
            // Matricola, gives Aziendale.
            get 
            {
                TipoDenuncia tipoDenuncia = TipoDenuncia.Nessuno;

                if (this.Chiavi.Count > 0)
                {
                    if (this.Chiavi.Exists(c => c.valore.Equals("CFLavoratore", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        tipoDenuncia = TipoDenuncia.Individuale;
                    }
                    else if (this.Chiavi.Exists(c => c.valore.Equals("CIDA", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        tipoDenuncia = TipoDenuncia.PosAgri;
                    }
                    else
                    {
                        tipoDenuncia = TipoDenuncia.Aziendale;
                    }
                }

                return tipoDenuncia;
            }
        }

        /// <summary>
        /// Restituisce la combinzione di chiavi della denuncia a cui si riferisce l'errore
        /// </summary>
        public string ChiaveDenuncia
        {
            // Joins key values with commas in a fixed order per type: AnnoMeseDenuncia,Matricola
            // for Aziendale; the same plus CFLavoratore for Individuale;
            // AnnoMeseDenuncia,CIDA,CIDASomministrata,TipoManodopera for PosAgri. With
            // AnnoMeseDenuncia A and Matricola M, an Aziendale error gives "A,M". Nessuno gives an
            // empty string. Every named key must exist, because Find returns null for a missing
            // one and reading Value then throws.
            get
            {
                string chiave = string.Empty;

                switch (TipoDenuncia)
                {
                    case TipoDenuncia.Aziendale:
                        chiave = string.Format("{0},{1}",
                                               this.Chiavi.Find(c => c.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("Matricola", StringComparison.InvariantCultureIgnoreCase)).Value);
                        break;
                    case TipoDenuncia.Individuale:
                        chiave = string.Format("{0},{1},{2}",
                                               this.Chiavi.Find(c => c.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("Matricola", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("CFLavoratore", StringComparison.InvariantCultureIgnoreCase)).Value);
                        break;
                    case TipoDenuncia.PosAgri:
                        chiave = string.Format("{0},{1},{2},{3}",
                                               this.Chiavi.Find(c => c.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("CIDA", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("CIDASomministrata", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("TipoManodopera", StringComparison.InvariantCultureIgnoreCase)).Value);
                        break;
                }

                return chiave;
            }
        }

        /// <summary>
        /// Splits a qualification code by position, reading characters 0, 2 and 4 and skipping
        /// those in between. One character fills q1, three fill q1 and q2, five fill all three; for
        /// "AxB", q1 is "A", q2 is "B" and q3 is empty. Any other length, including zero, leaves
        /// all three empty.
        /// </summary>
        private void SpacchettaQualifica(string q, out string q1, out string q2, out string q3)
        {
            q1 = string.Empty;
            q2 = string.Empty;
            q3 = string.Empty;

            switch (q.Length)
            {
                case 1:
                    q1 = Convert.ToString(q[0]);
                    break;
                case 3:
                    q1 = Convert.ToString(q[0]);
                    q2 = Convert.ToString(q[2]);
                    break;
                case 5:
                    q1 = Convert.ToString(q[0]);
                    q2 = Convert.ToString(q[2]);
                    q3 = Convert.ToString(q[4]);
                    break;
            }
        }

        /// <summary>
        /// Restituisce la combinzione di chiavi xpath della denuncia a cui si riferisce l'errore
        /// </summary>
        public string ChiaveXPathDenuncia
        {
            get
            {
                string chiave = string.Empty;

                switch (TipoDenuncia)
                {
                    case TipoDenuncia.Aziendale:
                        chiave = string.Format(@"*//Azienda[AnnoMeseDenuncia = '{0}']/PosContributiva[Matricola = '{1}']/DenunciaAziendale",
                                               this.Chiavi.Find(c => c.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("Matricola", StringComparison.InvariantCultureIgnoreCase)).Value);
                        break;
                    case TipoDenuncia.Individuale:
                        // The Individuale predicate is opened here and closed after the optional
                        // parts. CFLavoratore and Qualifica1 are always tested, even when q1 is
                        // empty. Qualifica2, Qualifica3 and TipoContribuzione are added only when
                        // non-empty. With CFLavoratore C, Qualifica "AxB" and an empty
                        // TipoContribuzione, the tail is [CFLavoratore = 'C' and Qualifica1='A'
                        // and Qualifica2='B'].
                        string q1 = string.Empty, q2 = string.Empty, q3 = string.Empty;

                        SpacchettaQualifica(this.Chiavi.Find(c => c.valore.Equals("Qualifica", StringComparison.InvariantCultureIgnoreCase)).Value,
                                            out q1, out q2, out q3);
                        
                        chiave = string.Format(@"*//Azienda[AnnoMeseDenuncia = '{0}']/PosContributiva[Matricola = '{1}']/DenunciaIndividuale[CFLavoratore = '{2}' and Qualifica1='{3}'",
                                               this.Chiavi.Find(c => c.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("Matricola", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("CFLavoratore", StringComparison.InvariantCultureIgnoreCase)).Value, q1);

                        if (!string.IsNullOrEmpty(q2))
                        {
                            chiave += string.Format(" and Qualifica2='{0}'", q2);
                        }
                        
                        if (!string.IsNullOrEmpty(q3))
                        {
                            chiave += string.Format(" and Qualifica3='{0}'", q3);
                        }

                        // The TipoContribuzione key must exist even when its value is empty; only
                        // a non-empty value adds the condition.
                        string tipoContribuzione = this.Chiavi.Find(c => c.valore.Equals("TipoContribuzione", StringComparison.InvariantCultureIgnoreCase)).Value;

                        if (!string.IsNullOrEmpty(tipoContribuzione))
                        {
                            chiave += string.Format(" and TipoContribuzione='{0}'", tipoContribuzione);
                        }

                        chiave += "]";
                        break;
                    case TipoDenuncia.PosAgri:
                        // Selects a PosAgri node directly under Azienda that matches all three of
                        // CIDA, CIDASomministrata and TipoManodopera.
                        chiave = string.Format(@"*//Azienda[AnnoMeseDenuncia = '{0}']/PosAgri[CIDA = '{1}' and CIDASomministrata = '{2}' and TipoManodopera = '{3}']",
                                               this.Chiavi.Find(c => c.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("CIDA", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("CIDASomministrata", StringComparison.InvariantCultureIgnoreCase)).Value,
                                               this.Chiavi.Find(c => c.valore.Equals("TipoManodopera", StringComparison.InvariantCultureIgnoreCase)).Value);
                        break;
                }

                return chiave;
            }
        }

        /// <summary>
        /// Verifica se due errori sono uguali
        /// </summary>
        /// <param name="anotherObj"></param>
        /// <returns></returns>
        public bool Equals(LogValErrore anotherObj)
        {
            // Compares code, gravity, context and message, ignoring case. These four values must
            // be non-null on this side, since the comparison calls their Equals. Being an overload
            // rather than an override of Object.Equals, it is used only when called directly with
            // a LogValErrore.
            bool esito = this.iderr.Equals(anotherObj.iderr, StringComparison.InvariantCultureIgnoreCase) &&
                         this.gravita.Equals(anotherObj.gravita, StringComparison.InvariantCultureIgnoreCase) &&
                         this.contesto.Equals(anotherObj.contesto, StringComparison.InvariantCultureIgnoreCase) &&
                         this.Msg.Equals(anotherObj.Msg, StringComparison.InvariantCultureIgnoreCase);

            // The key counts must be equal. Then each key of this error needs a counterpart in the
            // other with the same name and value, and a null value matches null or empty. Matching
            // runs only from this side, so duplicated keys are not counted: keys X, X against X, Y
            // compare equal. esito can only move from true to false.
            esito &= this.Chiavi.Count == anotherObj.Chiavi.Count;
            foreach (var chiave in this.Chiavi)
            {
                if (chiave.Value != null)
                {
                    esito &= anotherObj.Chiavi.Exists(ac => chiave.valore.Equals(ac.valore, StringComparison.InvariantCultureIgnoreCase) &&
                                                            chiave.Value.Equals(ac.Value, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    esito &= anotherObj.Chiavi.Exists(ac => chiave.valore.Equals(ac.valore, StringComparison.InvariantCultureIgnoreCase) &&
                                                            string.IsNullOrEmpty(ac.Value));
                }
            }

            // Arguments follow the same rule without null handling, so DatoErrato and Value of
            // this side's arguments must be non-null.
            esito &= this.Argomenti.Count == anotherObj.Argomenti.Count;
            foreach (var arg in this.Argomenti)
            {
                esito &= anotherObj.Argomenti.Exists(aa => arg.DatoErrato.Equals(aa.DatoErrato, StringComparison.InvariantCultureIgnoreCase) &&
                                                           arg.Value.Equals(aa.Value, StringComparison.InvariantCultureIgnoreCase));
            }

            return esito;
        }

        /// <summary>
        /// Forza il flusso dal quale proviene l'errore
        /// </summary>
        /// <param name="ix"></param>
        /// <param name="codiceErroreForzato"></param>
        /// <returns></returns>
        internal bool Forza(UniEMensIndivAutoInterface ix, string codiceErroreForzato)
        {
            // Returns true only when the denuncia is found and the saved file exists afterwards.
            // Every failure is caught, including load errors and a key that matches no node. The
            // exception dump is added as an Errore message and RitornoProgramma is set to Errori,
            // so callers only see false.
            bool esito = false;

            try
            {
                // Get current denunce with errors
                var denunce = new XmlDocument();
                denunce.Load(ix.Ambiente.File_CheckControlliEstesiPath);

                // Get current denuncia with errors
                var denunceX = denunce.SelectSingleNode(this.ChiaveXPathDenuncia);
                if (denunceX != null)
                {
                    // Create a new attribute
                    var attribute = denunceX.Attributes["Forzato"];
                    // An existing Forzato attribute keeps whatever value it has; only a missing
                    // one is created, with value 1.
                    if (attribute == null)
                    {
                        attribute = denunce.CreateAttribute("Forzato");
                        attribute.Value = "1";
                        denunceX.Attributes.Append(attribute);
                    }

                    // Create Forzature element
                    var nodoForzatureCreato = false;
                    // Looks for Forzature as a direct child only. A new one is built detached and
                    // inserted later, so that it ends up as the first child.
                    var forzature = denunceX.SelectSingleNode("Forzature");
                    if (forzature == null)
                    {
                        // Only a new Forzature node is inserted into the document.
                        forzature = denunce.CreateNode(XmlNodeType.Element, "", "Forzature", "");
                        nodoForzatureCreato = true;
                    }

                    // Create Forzatura element
                    if (forzature.SelectSingleNode(string.Format("Forzatura[.='{0}']",codiceErroreForzato.Replace("'", ""))) == null)
                    {
                        var forzatura = denunce.CreateNode(XmlNodeType.Element, "", "Forzatura", "");
                        // Text from the first " (" onward is dropped before storing; for example,
                        // "EUL-00008 (descrizione)" is written as "EUL-00008".
                        if (codiceErroreForzato.Contains(" ("))
                        {
                            codiceErroreForzato = codiceErroreForzato.Substring(0, codiceErroreForzato.IndexOf(" ("));
                        }
                        forzatura.InnerText = codiceErroreForzato;
                        forzature.AppendChild(forzatura);
                    }

                    // Add Forzature element if it has just been created
                    if (nodoForzatureCreato)
                    {
                        denunceX.InsertBefore(forzature, denunceX.FirstChild);
                    }

                    string fileDiOutput = string.Empty;
                    // A path not ending in _forz.xml, in any case, gets a _Forz suffix beside it,
                    // so dir\Controlli.xml becomes dir\Controlli_Forz.xml. A path that already
                    // ends that way is overwritten in place. The document is saved even when no
                    // new Forzatura was added.
                    if (!ix.Ambiente.File_CheckControlliEstesiPath.ToLower().EndsWith("_forz.xml"))
                    {
                        fileDiOutput = string.Format("{0}\\{1}_Forz{2}", 
                                                     Path.GetDirectoryName(ix.Ambiente.File_CheckControlliEstesiPath),
                                                     Path.GetFileNameWithoutExtension(ix.Ambiente.File_CheckControlliEstesiPath), 
                                                     Path.GetExtension(ix.Ambiente.File_CheckControlliEstesiPath));
                    }
                    else
                    {
                        fileDiOutput = ix.Ambiente.File_CheckControlliEstesiPath;
                    }

                    // Save new page of current elaboration
                    denunce.Save(fileDiOutput);

                    // Is update successful?
                    esito = File.Exists(fileDiOutput);

                    if (esito)
                    {
                        // Update current output file path
                        ix.Ambiente.File_CheckControlliEstesiPath = fileDiOutput;
                    }

                }
                else
                {
                    // Thrown only to reach the catch below, which logs the unmatched XPath and
                    // sets the error return code.
                    throw new Exception(string.Format("Non è stato possibile rintracciare nel flusso alcuna denuncia a fronte della seguente chiave: {0}",this.ChiaveXPathDenuncia));
                }
            }
            catch (Exception ex)
            {
                ix.AddMessaggioConTimestamp(GravitaMessaggio.Errore, false, ExceptionDumper.DumpException(ex));
                ix.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
            }

            return esito;
        }

        /// <summary>
        /// Always returns an empty string, so formatting or logging an error directly shows no
        /// text.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
