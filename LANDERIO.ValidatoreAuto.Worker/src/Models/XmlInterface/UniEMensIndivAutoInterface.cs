using LANDERIO.ValidatoreAuto.Commons.Log;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// Modello principale del file di interaccia del tool
    /// </summary>
    [DataContractAttribute(Namespace = "")]
    public class UniEMensIndivAutoInterface
    {
        /// <summary>
        /// Modello ambiente del tool
        /// </summary>
        [DataMemberAttribute()]
        public Ambiente Ambiente { get; set; }
        /// <summary>
        /// Elenco messaggi generati dal tool
        /// </summary>
        [DataMemberAttribute()]
        public AreaMessaggi AreaMessaggi { get; set; }
        /// <summary>
        /// Elenco flussi da elaborare da parte del tool
        /// </summary>
        [DataMemberAttribute()]
        public FileDaElaborare FileDaElaborare { get; set; }
        /// <summary>
        /// Forzature nell'elaborazione del toool
        /// </summary>
        [DataMemberAttribute()]
        public ForzaturaElaborazioni ForzaturaElaborazioni { get; set; }
        /// <summary>
        /// Riepilogo esecuzione
        /// </summary>
        [DataMemberAttribute()]
        public Riepilogo Riepilogo { get; set; }
        /// <summary>
        /// Esiti delle elaborazioni
        /// </summary>
        [DataMemberAttribute()]
        public EsitiElaborazione EsitiElaborazione { get; set; }

        /// <summary>
        /// Costruttore
        /// </summary>
        public UniEMensIndivAutoInterface()
        {
            this.Ambiente = new Ambiente();
            // Ambiente, ForzaturaElaborazioni and EsitiElaborazione get a back-reference to this
            // instance; objects built through Restore do not go through this wiring unless the
            // serializer calls this constructor.
            this.Ambiente.Interface = this;

            this.AreaMessaggi = new AreaMessaggi();
            this.FileDaElaborare = new FileDaElaborare();
            this.ForzaturaElaborazioni = new ForzaturaElaborazioni();
            this.ForzaturaElaborazioni.Interface = this;
            this.Riepilogo = new Riepilogo();
            this.EsitiElaborazione = new EsitiElaborazione();
            this.EsitiElaborazione.Interface = this;
        }

        [XmlIgnore]
        private static string validationError = string.Empty;

        /// <summary>
        /// Restituisce il timestamp corrente
        /// </summary>
        /// <returns></returns>
        private static string GetTimestamp()
        {
            // The "hh" format is the 12-hour clock with no AM/PM marker, so 09:00 and 21:00 both
            // print as 09.
            return DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
        }

        /// <summary>
        /// Aggiunge un messaggio nell'elenco di quell messaggi generati dal tool
        /// </summary>
        /// <param name="gravita"></param>
        /// <param name="isVerbose"></param>
        /// <param name="testo"></param>
        public void AddMessaggio(GravitaMessaggio gravita, bool isVerbose, string testo)
        {
            // Non-verbose messages are always kept; verbose ones only when MessaggiVerbosi is SI.
            if (!isVerbose || (isVerbose && this.Ambiente.MessaggiVerbosi == CostantiSINO.SI))
            {
                string fileName = string.IsNullOrEmpty(this.Ambiente.File_UNIEMENSInputFilePath) ? string.Empty :
                                                                  Path.GetFileName(this.Ambiente.File_UNIEMENSInputFilePath);

                this.AreaMessaggi.Add(new Messaggio()
                {
                    Gravita = gravita,
                    NomeFile = fileName,
                    Testo = testo
                });

                if (this.Ambiente.EchoMessaggiSuConsole == CostantiSINO.SI)
                {
                    Logger.Write(testo);
                }
            }
        }

        /// <summary>
        /// Aggiunge un messaggio nell'elenco di quell messaggi generati dal tool
        /// </summary>
        /// <param name="gravita"></param>
        /// <param name="isVerbose"></param>
        /// <param name="testo"></param>
        public void AddMessaggioConTimestamp(GravitaMessaggio gravita, bool isVerbose, string testo)
        {
            if (!isVerbose || (isVerbose && this.Ambiente.MessaggiVerbosi == CostantiSINO.SI))
            {
                string fileName = string.IsNullOrEmpty(this.Ambiente.File_UNIEMENSInputFilePath) ? string.Empty :
                                                                  Path.GetFileName(this.Ambiente.File_UNIEMENSInputFilePath);

                this.AreaMessaggi.Add(new Messaggio()
                {
                    Gravita = gravita,
                    NomeFile = fileName,
                    Testo = string.Format("{0} | {1}", GetTimestamp(), testo)
                });

                // The console echo prints the text without the timestamp that is stored in the
                // message.
                if (this.Ambiente.EchoMessaggiSuConsole == CostantiSINO.SI)
                {
                    Logger.Write(testo);
                }
            }
        }
        
        /// <summary>
        /// Verifica la validità del file XML di interazione valorizzato dall'utenza
        /// rispetto all'XSD di riferimento
        /// </summary>
        /// <param name="xmlFileName"></param>
        /// <param name="startupPath"></param>
        /// <param name="validationMessages"></param>
        /// <returns></returns>
        public bool IsValid(string xmlFileName, string startupPath, out string validationMessages)
        {
            bool esito = false;
            validationMessages = string.Empty;

            XsdValidator xsdValidator = new XsdValidator();
			// The schema is read from the startup folder, so the XSD file must be shipped next to
			// the executable.
			xsdValidator.AddSchema(Path.Combine(startupPath,"UniEMensIndivAutoInterface.xsd"));
            esito = xsdValidator.IsValid(xmlFileName);

            // Warnings and errors are collected only when validation fails; warnings on a valid
            // file are dropped.
            if (!esito)
            {
                foreach (var warn in xsdValidator.Warnings)
                {
                    validationMessages += string.Format("{0} - WAR - {1}\n", GetTimestamp(), warn);
                }

                foreach (var err in xsdValidator.Errors)
                {
                    validationMessages += string.Format("{0} - ERR - {1}\n", GetTimestamp(), err);
                }

                Logger.Write("La validazione del file XML di interfaccia fornito è fallita:\n{0}", validationMessages);
            }

            return esito;
        }

        /// <summary>
        /// Restituisce il modello di interfaccia a partire da un file XML fornito
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public UniEMensIndivAutoInterface Restore(string fileName)
        {
            // Restore and Store use XmlSerializer while the class is marked for DataContract, so
            // only XmlSerializer rules (public read/write properties, XmlIgnore) apply to these
            // files.
            XmlSerializer serializer = new XmlSerializer(typeof(UniEMensIndivAutoInterface));
            using (TextReader reader = new StreamReader(fileName))
            {
                return ((UniEMensIndivAutoInterface)serializer.Deserialize(reader));
            }
        }


        /// <summary>
        /// Salva un file XML di interfaccia
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="obj"></param>
        public void Store(string fileName, UniEMensIndivAutoInterface obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UniEMensIndivAutoInterface));
            using (TextWriter writer = new StreamWriter(fileName))
            {
                serializer.Serialize(writer, obj);
            }
        }
    }
}
