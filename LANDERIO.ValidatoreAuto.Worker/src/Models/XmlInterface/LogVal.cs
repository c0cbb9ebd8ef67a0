/*
 * Models the validator's processing log: start and end timestamps around a list of LogValErrore
 * entries, plus forced error codes that XmlSerializer skips. RestoreValidazioneIN and
 * RestoreValidazioneOUT append errors taken from schema-validation outputs. Restore clears the log
 * and rebuilds it from an XML file. Both paths add to the same Errori list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using LANDERIO.Validatore.Services.ControlliService.IO;
using LANDERIO.Validatore.Services.RicevutaService.IO;
using LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// Modello classe principale del file XML di Validatore
    /// </summary>
    [XmlRoot("Elaborazione")]
    public class LogVal
    {
        /// <summary>
        /// Timestamp inizio elaborazione
        /// </summary>
        [XmlElement("Inizio")]
        public string Inizio { get; set; }
        /// <summary>
        /// Elenco degli errori individuati
        /// </summary>
        [XmlElement("Errore")]
        public List<LogValErrore> Errori { get; set; }
        /// <summary>
        /// Elenco dei codici errore forzati
        /// </summary>
        [XmlIgnore]
        public List<string> CodiciErroriForzati { get; set; }
        /// <summary>
        /// Timestamp fine elaborazione
        /// </summary>
        [XmlElement("Fine")]
        public string Fine { get; set; }

        public LogVal()
        {
            this.Errori = new List<LogValErrore>();
            this.CodiciErroriForzati = new List<string>();
        }

        /// <summary>
        /// Resets the timestamps and errors only. CodiciErroriForzati is left untouched, so forced
        /// codes survive a Restore.
        /// </summary>
        public void Clear()
        {
            this.Inizio = string.Empty;
            this.Errori.Clear();
            this.Fine = string.Empty;
        }

        public void RestoreValidazioneIN(ValidazioneSchemaINOutput validazione)
        {
            RestoreValidazioneINOUT(validazione.EsitoValidazione);
        }

        public void RestoreValidazioneOUT(ValidazioneSchemaOUTOutput validazione)
        {
            RestoreValidazioneINOUT(validazione.EsitoValidazione);
        }

        /// <summary>
        /// Appends one LogValErrore per validation result without clearing, so calling the IN and
        /// OUT loaders in turn accumulates both sets. Only seven fields are copied. iderr, gravita
        /// and contesto stay null and no Chiavi are built, so TipoDenuncia reports Nessuno for
        /// these entries.
        /// </summary>
        private void RestoreValidazioneINOUT(List<Validatore.Business.ValidazioneModel> esitiValidazione)
        {
            foreach (var esitoErrori in esitiValidazione)
            {
                LogValErrore logValErrore = new LogValErrore();
                logValErrore.AnnoMeseDenuncia = esitoErrori.AnnoMeseDenuncia;
                logValErrore.CFAzienda = esitoErrori.CFAzienda;
                logValErrore.Matricola = esitoErrori.Matricola;
                logValErrore.CFLavoratore = esitoErrori.CFLavoratore;
                logValErrore.riga = esitoErrori.riga;
                logValErrore.pos = esitoErrori.pos;
                logValErrore.Msg = esitoErrori.Msg;

                Errori.Add(logValErrore);
            }
        }

        #region Restore

        public void Restore(string fileName)
        {
            this.Clear();

            XDocument xdoc = XDocument.Load(fileName);

            // Inizio and Fine are required: a missing element makes Element return null and Value
            // throw NullReferenceException. Errore elements are read at any depth and kept in
            // document order.
            this.Inizio = xdoc.Root.Element("Inizio").Value;

            foreach (var errore in xdoc.Root.Descendants("Errore"))
            {
                LogValErrore logValErrore = new LogValErrore();
                // AttributeValue turns absent attributes into empty strings, so these nine fields
                // are never null after a Restore; Equals calls Equals directly on iderr, gravita
                // and contesto.
                logValErrore.iderr = AttributeValue(errore, "iderr");
                logValErrore.gravita = AttributeValue(errore, "gravita");
                logValErrore.contesto = AttributeValue(errore, "contesto");
                logValErrore.AnnoMeseDenuncia = AttributeValue(errore, "AnnoMeseDenuncia");
                logValErrore.CFAzienda = AttributeValue(errore, "CFAzienda");
                logValErrore.Matricola = AttributeValue(errore, "Matricola");
                logValErrore.CFLavoratore = AttributeValue(errore, "CFLavoratore");
                logValErrore.riga = AttributeValue(errore, "riga");
                logValErrore.pos = AttributeValue(errore, "pos");

                // Msg is taken only from direct children, and only when there is exactly one. With
                // none or with several it stays null.
                if (errore.Elements("Msg").Count() == 1)
                {
                    logValErrore.Msg = errore.Elements("Msg").ElementAt(0).Value;
                }

                // ErroreValidazione is filled only when both riga and pos are present and
                // non-empty. XElement.Value concatenates the text of all descendants, so the
                // result also contains the Msg, chiave and arg text of this error.
                if (!string.IsNullOrEmpty(logValErrore.riga) && !string.IsNullOrEmpty(logValErrore.pos))
                {
                    logValErrore.ErroreValidazione = errore.Value;
                }

                bool msgFound = false;
                // Each chiave element at any depth under the error is read into a LogValChiave.
                // Its valore attribute must be present, since reading Value on a missing attribute
                // throws.
                foreach (var chiave in errore.Descendants("chiave"))
                {
                    LogValChiave logValChiave = new LogValChiave();
                    logValChiave.valore = chiave.Attribute("valore").Value;
                    
                    if (!msgFound || 
                        (msgFound && !logValChiave.valore.Equals("AnnoMeseDenuncia", StringComparison.InvariantCultureIgnoreCase) &&
                                     !logValChiave.valore.Equals("Matricola", StringComparison.InvariantCultureIgnoreCase) &&
                                     !logValChiave.valore.Equals("CFLavoratore", StringComparison.InvariantCultureIgnoreCase) && 
                                     !logValChiave.valore.Equals("Qualifica", StringComparison.InvariantCultureIgnoreCase) &&
                                     !logValChiave.valore.Equals("TipoContribuzione", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        logValChiave.Value = chiave.Value;
                        logValErrore.Chiavi.Add(logValChiave);
                    }
                }

                // Every arg descendant is copied in document order with its text and its
                // DatoErrato attribute, which must exist.
                foreach (var arg in errore.Descendants("arg"))
                {
                    LogValArg logValArg = new LogValArg();
                    logValArg.DatoErrato = arg.Attribute("DatoErrato").Value;
                    logValArg.Value = arg.Value;
                    
                    logValErrore.Argomenti.Add(logValArg);
                }

                this.Errori.Add(logValErrore);
            }

            // Fine is read only after all errors are built, so a missing Fine element throws with
            // Errori already filled.
            this.Fine = xdoc.Root.Element("Fine").Value;
        }

        private string AttributeValue(XElement e, string attrName)
        {
            string attrValue = string.Empty;

            if (e.Attribute(attrName) != null)
            {
                attrValue = e.Attribute(attrName).Value; 
            }

            return attrValue;
        }

        #endregion
    }
}
