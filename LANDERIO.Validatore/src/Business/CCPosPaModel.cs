/*
 * Turns records from the ControlliEstesi_DLL.WS_CC service into serializable string models, and
 * later rebuilds them as CaratteristicheContributivePubblico XML. MapCCPosPaModel handles a
 * company with a single codiceEnte. MapCCPosPaEnteSedeModel handles an entity/seat pair with
 * several carContPub entries and joins their fields with '|'. The two BuildListaControlli
 * overloads pack controls and attributes into Controlli, and the enteSede one separates each
 * entry's list with '$'. CreaNodoCCPosPa and CreaNodoCCPosPaEnteSede split those strings back
 * apart, so the packing format and the matching reader must change together.
 */
using WS_CC = ControlliEstesi_DLL.WS_CC;
using LANDERIO.Validatore.Entities;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace LANDERIO.Validatore.Business
{
    [Serializable]
    public class CCPosPaModel
    {
        //identificativo univoco
        public long Id { get; set; }
        public string CFAzienda { get; set; }

        public string AnnoMeseDenuncia { get; set; }
        public string PRGAzienda { get; set; }
        public string CFAziendaEnteApp { get; set; }
        public string PRGAziendaEnteApp { get; set; }
        public string CFAziendaSedeSrv { get; set; }
        public string PRGAziendaSedeSrv { get; set; }
        public TipiCC TipoCC { get; set; }
        public string DataSistema { get; set; }
        public string TipoEnte { get; set; }
        public string NatGiur { get; set; }
        public string DescNaturaGiuridica { get; set; }
        public string Classificazione { get; set; }
        public string DescClassificazione { get; set; }
        public string Controlli { get; set; }

        /// <summary>An attribute segment of Controlli: "codice,inizio,fine,attributo", the dates yyyy-MM-dd or empty.</summary>
        private static readonly Regex SegmentoAttributo = new Regex(@"^[^,]*,(\d{4}-\d{2}-\d{2})?,(\d{4}-\d{2}-\d{2})?,");

        /// <summary>
        /// Reads az.carContPub and its codiceEnte directly, so both must be non-null. NatGiur is
        /// the numeric id turned into text. The EnteApp and SedeSrv fields stay null for this kind
        /// of row.
        /// </summary>
        public static CCPosPaModel MapCCPosPaModel(WS_CC.o_azienda az)
        {
            return new CCPosPaModel()
            {
                CFAzienda = az.codFiscEnteDich,
                AnnoMeseDenuncia = az.annoMeseDenuncia,
                PRGAzienda = az.codLannovanEnteDich,
                TipoCC = TipiCC.Uniemens_PosPa,
                DataSistema = az.carContPub.dataSistema.ToString("yyyy-MM-dd"),
                TipoEnte = az.carContPub.codiceEnte.tipoEnte,
                NatGiur = az.carContPub.codiceEnte.idNaturaGiuridica.ToString(),
                DescNaturaGiuridica = az.carContPub.codiceEnte.descNaturaGiuridica,
                Classificazione = az.carContPub.codiceEnte.ancngCodClass,
                DescClassificazione = az.carContPub.codiceEnte.descClassificazione,
                Controlli = BuildListaControlli(az.carContPub.codiceEnte.controlli)
            };

        }

        /// <summary>
        /// Copies the declaring company's keys from the caller and builds one model per entity/seat
        /// pair. DataSistema comes only from the first carContPub entry, so an empty array throws
        /// here. The other descriptive fields join one value per entry in array order; for example,
        /// tipoEnte values A and B give "A|B". CreaNodoCCPosPaEnteSede relies on index i pointing
        /// to the same entry in every joined field.
        /// </summary>
        public static CCPosPaModel MapCCPosPaEnteSedeModel(string CFAzienda,string annoMeseDenuncia,string PRGAzienda, WS_CC.o_ente_sede en)
        {
            return new CCPosPaModel()
            {
                CFAzienda = CFAzienda,
                AnnoMeseDenuncia = annoMeseDenuncia,
                TipoCC= TipiCC.Uniemens_PosPaEnteApp,
                PRGAzienda = PRGAzienda,
                CFAziendaEnteApp = en.enteApp.codFiscEnte,
                PRGAziendaEnteApp = en.enteApp.codLannovanEnte,
                CFAziendaSedeSrv = en.sedeSrv.codFiscEnte,
                PRGAziendaSedeSrv = en.sedeSrv.codLannovanEnte,
                DataSistema = en.carContPub[0].dataSistema.ToString("yyyy-MM-dd"),
                TipoEnte = string.Join("|", en.carContPub.Select(x => x.codiceEnte.tipoEnte)),
                NatGiur = string.Join("|", en.carContPub.Select(x => x.codiceEnte.idNaturaGiuridica)),
                DescNaturaGiuridica = string.Join("|", en.carContPub.Select(x => x.codiceEnte.descNaturaGiuridica)),
                Classificazione = string.Join("|", en.carContPub.Select(x => x.codiceEnte.ancngCodClass)),
                DescClassificazione = string.Join("|", en.carContPub.Select(x => x.codiceEnte.descClassificazione)),
                Controlli = BuildListaControlli(en.carContPub),
            };
        }

        /// <summary>
        /// Packs controls as "tipo,desc|codice,inizio,fine,attributo|...". The reader tells an
        /// attribute from a control header by its two date fields (yyyy-MM-dd or empty), so the
        /// description and the attribute value may hold commas.
        /// </summary>
        private static string BuildListaControlli(WS_CC.o_controllo[] lista)
        {
            string s = string.Empty;
            foreach (WS_CC.o_controllo el in lista)
            {
                // Append: each control and its attributes follow the previous ones.
                s += string.Format("{0},{1}|", el.tipoControllo, el.descTipoControllo);
                foreach (WS_CC.o_attr attr in el.attrs)
                {
                    // For example, control T with description D and attribute C from 2020-01-01 to
                    // 2020-12-31 with value v gives "T,D|C,2020-01-01,2020-12-31,v|".
                    s += string.Format("{0},{1:yyyy-MM-dd},{2:yyyy-MM-dd},{3}|", attr.codice, attr.dataInizio, attr.dataFine, attr.attributo);
                }
            }

            // Drops the trailing '|' left by the last segment. An empty list gives an empty
            // string, which CreaNodoCCPosPa treats as having no controls.
            if (s.Length > 0)
            {
                s = s.Substring(0, s.Length - 1);
            }

            return s;
        }

        /// <summary>
        /// Packs each carContPub entry's controls in the same format as the other overload and ends
        /// each entry with '$', so the Nth '$' part matches the Nth '|' value of the joined fields.
        /// </summary>
        private static string BuildListaControlli(WS_CC.o_car_cont_pub[] carContPub)
        {
            string s = string.Empty;
            string sb = string.Empty;
            foreach (WS_CC.o_car_cont_pub car in carContPub)
            {
                sb = string.Empty;
                foreach (WS_CC.o_controllo el in car.codiceEnte.controlli)
                {
                    // sb is cleared per entry and collects all of that entry's controls.
                    sb += string.Format("{0},{1}|", el.tipoControllo, el.descTipoControllo);
                    foreach (WS_CC.o_attr attr in el.attrs)
                    {
                        sb += string.Format("{0},{1:yyyy-MM-dd},{2:yyyy-MM-dd},{3}|", attr.codice, attr.dataInizio, attr.dataFine, attr.attributo);
                    }
                }
                if (sb.Length > 0)
                {
                    sb = sb.Substring(0, sb.Length - 1);
                }
                // An entry without controls still adds an empty part; for example, two entries
                // where only the second has controls give "$T,D|...".
                s += sb + "$";
            }
            // Removes the final '$'. An empty carContPub array leaves s empty, and this Substring
            // then throws ArgumentOutOfRangeException.
            return s.Substring(0, s.Length - 1);
        }

        /// <summary>
        /// Builds the XML for a single-entry model: a DataSistema element and one CodiceEnte whose
        /// attributes come from the fields, with Controllo children parsed from Controlli.
        /// XAttribute rejects null values, so TipoEnte and the other four fields must be non-null.
        /// </summary>
        internal XElement CreaNodoCCPosPa()
        {
            var n = new XElement("CaratteristicheContributivePubblico",
                 new XElement("DataSistema", this.DataSistema),
                 new XElement("CodiceEnte",
                    new XAttribute("tipoEnte", this.TipoEnte),
                    new XAttribute("natGiur", this.NatGiur),
                    new XAttribute("descNaturaGiuridica", this.DescNaturaGiuridica),
                    new XAttribute("classificazione", this.Classificazione),
                    new XAttribute("descClassificazione", this.DescClassificazione)
                ));


            if (!string.IsNullOrWhiteSpace(this.Controlli))
            {
                var l = this.Controlli.Split('|');

                var i = 0;
                XElement ctrl = null;
                while (i < l.Length)
                {
                    // Splits at the first comma only, so a description that holds commas stays
                    // whole in cs[1]. The builder always writes a comma after tipoControllo.
                    var cs = l[i].Split(',', 2);
                    ctrl = new XElement("Controllo",
                     new XAttribute("TipoControllo", cs[0]),
                     new XAttribute("descTipoControllo", cs[1]));
                    i++;

                    // Segments with the two date fields are attributes of the current control; any
                    // other segment starts a new control.
                    while (i < l.Length && SegmentoAttributo.IsMatch(l[i]))
                    {
                        // The regex has already required three commas, so a limit of 4 always
                        // yields four parts and keeps any commas of the value in tmp[3]. For
                        // example, "C,2020-01-01,,a,b" becomes C, 2020-01-01, empty and "a,b".
                        var tmp = l[i].Split(',', 4);
                        ctrl.Add(
                                new XElement("Attributi",
                                 new XElement("Attributo", tmp[3]),
                                 new XElement("Codice", tmp[0]),
                                 new XElement("DataInizio", tmp[1]),
                                 new XElement("DataFine", tmp[2])
                                )
                            );
                        i++;
                    }

                    // Attaches each control once its attributes are read.
                    n.Element("CodiceEnte").Add(ctrl);
                }
            }

            return n;
        }

        // pospa_ente_sede
        internal XElement CreaNodoCCPosPaEnteSede()
        {

            // Takes the entry count from the '|' parts of TipoEnte. The other joined fields and
            // the '$' parts of Controlli are read with the same index, so all of them must hold
            // the same number of entries.
            int numeroEnteSede = this.TipoEnte.Split("|").Length;
            var n = new XElement("CaratteristicheContributivePubblico",
                 new XElement("DataSistema", this.DataSistema)
                 );
            for (int i = 0; i < numeroEnteSede; i++)
            {
                // The parent of DataSistema is n itself, so each CodiceEnte is appended to the
                // root after DataSistema and after the earlier entries.
                n.Element("DataSistema").Parent.Add(new XElement("CodiceEnte",
                        new XAttribute("tipoEnte", this.TipoEnte.Split("|")[i]),
                        new XAttribute("natGiur", this.NatGiur.Split("|")[i]),
                        new XAttribute("descNaturaGiuridica", this.DescNaturaGiuridica.Split("|")[i]),
                        new XAttribute("classificazione", this.Classificazione.Split("|")[i]),
                        new XAttribute("descClassificazione", this.DescClassificazione.Split("|")[i])
                            ));

                if (!string.IsNullOrWhiteSpace(this.Controlli))
                {
                    // Takes the i-th '$' part. An entry without controls gives an empty part,
                    // which splits into a single empty segment.
                    var l = this.Controlli.Split("$")[i].Split('|');

                    var j = 0;
                    XElement ctrl = null;
                    // The length check stops at that empty segment, so such an entry gets a
                    // CodiceEnte with no Controllo children.
                    while (j < l.Length && l[j].Length > 0)
                    {
                        var cs = l[j].Split(',', 2);
                        ctrl = new XElement("Controllo",
                         new XAttribute("TipoControllo", cs[0]),
                         new XAttribute("descTipoControllo", cs[1]));
                        j++;

                        while (j < l.Length && SegmentoAttributo.IsMatch(l[j]))
                        {
                            var tmp = l[j].Split(',', 4);
                            ctrl.Add(
                                    new XElement("Attributi",
                                     new XElement("Attributo", tmp[3]),
                                     new XElement("Codice", tmp[0]),
                                     new XElement("DataInizio", tmp[1]),
                                     new XElement("DataFine", tmp[2])
                                    )
                                );
                            j++;
                        }

                        // Last() is the CodiceEnte added in this iteration, so each control
                        // attaches to its own entry.
                        n.Elements("CodiceEnte").Last().Add(ctrl);
                    }
                }
            }

            return n;
        }


    }
}
