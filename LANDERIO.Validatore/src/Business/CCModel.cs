using System.Runtime.Serialization;
using LANDERIO.Validatore.Entities;
using System.Text.RegularExpressions;
using ControlliEstesi_DLL.WS_CC;
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace LANDERIO.Validatore.Business
{
    [Serializable]
    public class CCModel
    {
        public long Id { get; set; }

        public TipiCC TipoCC { get; set; }

        /// <summary>
        /// Numero della matricola

        /// </summary>
        [DataMember]
        public string Matricola { get; set; }

        /// <summary>
        /// Anno e mese di riferimento della carat. contributiva (formato yyyy-MM)
        /// </summary>
        [DataMember]
        public string AnnoMese { get; set; }

        /// <summary>
        /// Grandezze Contributive Specifiche
        /// </summary>
        [DataMember]
        public string CSC { get; set; }
        /// <summary>
        /// Condizioni dell'Azienda
        /// </summary>
        [DataMember]
        public string StringaCA { get; set; }

        /// <summary>
        /// Sede di riferimento della matricola aziendale
        /// </summary>
        [DataMember]
        public string SedeCompetente { get; set; }

        /// <summary>
        /// Uffici Liquidatori
        /// </summary>
        [DataMember]
        public string RaccUL { get; set; }

        /// <summary>
        /// Codice Fiscale dell'azienda
        /// </summary>
        [DataMember]
        public string CodiceFiscaleAzienda { get; set; }

        /// <summary>
        /// Data di inizio di attività
        /// </summary>
        [DataMember]
        public string DataInizioAttivita { get; set; }
        /// <summary>
        /// Data in cui è stata eseguita l"interrogazione al sistema
        /// </summary>
        [DataMember]
        public string DataPrelievoCarContrPC { get; set; }
        /// <summary>
        /// Data di variazione dello Stato
        /// </summary>
        [DataMember] public string DataVariazioneStato { get; set; }

        /// <summary>
        /// Tipo Cessazione
        /// </summary>
        [DataMember] public long TipoCessazione { get; set; }

        /// <summary>
        /// Presenza Sospensioni (S o N)
        /// </summary>
        [DataMember] public string PresenzaSospensioni { get; set; }
        /// <summary>
        /// Periodi sospensioni in formato testuale es: "yyyy-MM-dd,stato_iniziale,yyyy-MM-dd,stato_finale|yyyy-MM-dd,stato_iniziale,yyyy-MM-dd,stato_finale"
        /// </summary>
        [DataMember]
        public string PeriodiInterruzione { get; set; }
        /// <summary>
        /// Unità produttive
        /// </summary>
        [DataMember]
        public string UnitaProduttive { get; set; }

        /// <summary>
        /// PeriodoCompetenzaInizio is read as yyyyMM digits: 202403 gives AnnoMese "2024-03". Fewer
        /// than six digits make Substring throw.
        /// </summary>
        public static CCModel MapCCModel(TipiCC tipoCC, CarContrUniEmens2 cc)
        {
            return new CCModel
            {
                TipoCC = tipoCC,
                Matricola = cc.Matricola,
                AnnoMese = $"{cc.PeriodoCompetenzaInizio.ToString().Substring(0, 4)}-{cc.PeriodoCompetenzaInizio.ToString().Substring(4, 2)}",
                CSC = cc.CSC,
                StringaCA = UpdateCA(cc.StringaCA),
                SedeCompetente = cc.SedeCompetente,
                RaccUL = cc.UnitaOperative,
                CodiceFiscaleAzienda = cc.CodiceFiscaleAzienda,
                DataInizioAttivita = GestisciDataNulla(cc.DataInizioAttivita),
                DataPrelievoCarContrPC = GestisciDataNulla(cc.DataPrelievoCarContrPC),
                DataVariazioneStato = GestisciDataNulla(cc.DataVariazioneStato),
                TipoCessazione = cc.CodiceStato,
                PresenzaSospensioni = cc.PresenzaSospensioni ? "S" : "N",
                PeriodiInterruzione = BuildDettaglioSospensioni(cc.DettaglioSospensioni),
                UnitaProduttive = cc.UnitaProduttive
            };
        }
        /// <summary>
        /// Joins each suspension period as start,initial state,end,final state and separates
        /// periods with '|', the format GetPeriodoInterruzione splits back. A null array throws in
        /// foreach.
        /// </summary>
        private static string BuildDettaglioSospensioni(PeriodoSospensione[] lista)
        {
            string p = "";
            foreach (PeriodoSospensione ps in lista)
            {
                p += $"{ps.DataInizioInterruzione:yyyy-MM-dd},{ps.CodiceStatoIniziale},{ps.DataFineInterruzione:yyyy-MM-dd},{ps.CodiceStatoFinale}|";
            }
            // Drops the trailing '|' after the last period; an empty array leaves an empty string.
            if (p.Length > 0)
                p = p.Substring(0, p.Length - 1);
            return p;
        }

        /// <summary>
        /// Metodo per gestire le date nulle: vanno rappresentate con stringa vuota, non con 0001-01-01
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GestisciDataNulla(string data) => string.IsNullOrWhiteSpace(data) || data.Equals("0001-01-01", StringComparison.InvariantCultureIgnoreCase) ? string.Empty : data;

        /// <summary>
        /// Keeps only digit-plus-uppercase-letter pairs, comma-separated: " 1a2B3" becomes "1A,2B".
        /// The odd last character is ignored and invalid pairs are skipped without error.
        /// </summary>
        public static string UpdateCA(string stringaCA)
        {
            string result = "";

            if (!string.IsNullOrEmpty(stringaCA))
            {
                //Trim e UpperCase
                stringaCA = stringaCA.Trim().ToUpper();

                //Ciclo la stringa a coppie di caratteri
                for (int i = 0; i < stringaCA.Length - 1; i += 2)
                {
                    // The loop bound i < Length - 1 keeps two characters available here, so the
                    // length check below never fails.
                    string coppiaCharCA = stringaCA.Substring(i, 2);

                    if (coppiaCharCA.Length == 2)
                    {
                        //CA è composta da una cifra come primo carattere e una lettera maiuscola come secondo
                        if (Regex.IsMatch(coppiaCharCA[1].ToString(), @"^[A-Z]+$") && char.IsDigit(coppiaCharCA[0]))
                            result += $"{coppiaCharCA},";
                    }
                }

                //Elimino la virgola finale
                if (result.Length > 0)
                    result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// CSC is always written here, even when empty; CA nodes follow it only when StringaCA has
        /// values.
        /// </summary>
        internal XElement CreaNodoCCEmens() => new(
            "CaratteristicheContributive",
            new XElement("CSC", CSC),
            GetCA(StringaCA));

        /// <summary>
        /// Optional values become null children, which LINQ to XML skips, so their elements are
        /// left out. Element order here is the order printed. Dates go through GetData, so
        /// unparsable or pre-1901 dates print as empty elements.
        /// </summary>
        internal XElement CreaNodoCCUniemens() => new(
            "CaratteristicheContributive",
            new XElement("PRE", "S"),
            !string.IsNullOrWhiteSpace(CSC) ? new XElement("CSC", CSC) : null,
            GetCA(StringaCA),
            !string.IsNullOrWhiteSpace(SedeCompetente) ? new XElement("SedeComp", SedeCompetente) : null,
            GetUO(RaccUL),
            new XElement("CFAzienda", CodiceFiscaleAzienda),
            new XElement("Decorrenza", GetData(DataVariazioneStato)),
            new XElement("DataInizioAttivita", GetData(DataInizioAttivita)),
            !string.IsNullOrWhiteSpace(DataPrelievoCarContrPC) ? new XElement("DataPrelievoCarContrPC", GetData(DataPrelievoCarContrPC)) : null,
            new XElement("TipoCessazione", TipoCessazione),
            new XElement("AziendaSospesaNelPeriodo", PresenzaSospensioni),
            GetPeriodoInterruzione(PeriodiInterruzione),
            GetUP(UnitaProduttive)
            );

        /// <summary>
        /// Yields one CA element per comma-separated code; an empty string yields no elements.
        /// </summary>
        private List<XElement> GetCA(string stringaCA)
        {
            var lista = new List<XElement>();
            if (!string.IsNullOrWhiteSpace(stringaCA))
            {
                foreach (var ca in stringaCA.Trim().Split(','))
                    lista.Add(new("CA", ca));
            }
            return lista;
        }

        private List<XElement> GetUO(string RaccUL)
        {
            var lista = new List<XElement>();
            if (!string.IsNullOrWhiteSpace(RaccUL))
                foreach (var r in RaccUL.Trim().Split(','))
                    lista.Add(new("UO", r));
            return lista;
        }
        /// <summary>
        /// A failed parse leaves data at DateTime.MinValue (year 1), so it returns empty; a valid
        /// date is returned in its original text form, not reformatted.
        /// </summary>
        private string GetData(string stringData)
        {
            DateTime.TryParse(stringData, out DateTime data);
            return data.Year > 1900 ? stringData : string.Empty;
        }

        /// <summary>
        /// Restituisce una collection di nodi XElement per la gestione della stampa dei periodi di interruzione / sospensione dell'azienda
        /// </summary>
        /// <param name="ccPeriodiInterruzione"></param>
        /// <returns></returns>
        private List<XElement> GetPeriodoInterruzione(string ccPeriodiInterruzione)
        {
            // Each segment must hold four comma-separated fields as built by
            // BuildDettaglioSospensioni; fewer make the index throw.
            var lista = new List<XElement>();
            if (!string.IsNullOrWhiteSpace(ccPeriodiInterruzione))
            {
                foreach (var sp in ccPeriodiInterruzione.Split('|'))
                {
                    var c = sp.Split(',');
                    lista.Add(new("PeriodoInterruzione",
                        new XAttribute("Inizio", c[0]),
                        new XAttribute("StatoIniziale", c[1]),
                        new XAttribute("Fine", c[2]),
                        new XAttribute("StatoFinale", c[3])
                        ));
                }
            }
            return lista;
        }

        /// <summary>
        /// Restituisce una collection di nodi XElement per la gestione della stampa delle unità produttive dell'azienda
        /// </summary>
        /// <param name="unitaProduttive"></param>
        /// <returns></returns>
        private List<XElement> GetUP(string unitaProduttive)
        {
            // One UP element per comma-separated value, with no trimming of single items.
            var lista = new List<XElement>();
            if (!string.IsNullOrWhiteSpace(unitaProduttive))
                foreach (var r in unitaProduttive.Trim().Split(','))
                    lista.Add(new("UP", r));
            return lista;
        }

    }
}
