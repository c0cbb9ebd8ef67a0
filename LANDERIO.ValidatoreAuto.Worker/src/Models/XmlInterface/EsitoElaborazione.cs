/*
 * Holds the result of processing one file and is serialized by DataContract, with RC and NomeFile
 * also marked as XML attributes. The constructor starts each instance at RC OK, with empty names
 * and fresh empty logs, so the log properties are non-null until they are replaced.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[DataContract(Namespace = "")]
public class EsitoElaborazione
{
    public EsitoElaborazione()
    {
        RC = CodiciRitorno.OK;
        NomeFile = string.Empty;
        FileUniEM = string.Empty;
        ErroriValidazione = new LogVal();
        ErroriVerificaAnagraficaExLANNOVAN = new VerificaAnagraficaExLANNOVANResult();
        EsitoControlliEstesi = new LogVal();
    }

    [DataMember, XmlAttribute]
    public CodiciRitorno RC { get; set; }

    [DataMember, XmlAttribute]
    public string NomeFile { get; set; }

    [DataMember]
    public string VersCtrl { get; set; }

    [DataMember]
    public string FileUniEM { get; set; }

    [DataMember]
    public string PercorsoCompletoFileElaborato { get; set; }

    [DataMember]
    public LogVal ErroriValidazione { get; set; }

    [DataMember]
    public VerificaAnagraficaExLANNOVANResult ErroriVerificaAnagraficaExLANNOVAN { get; set; }

    [DataMember]
    public LogVal EsitoControlliEstesi { get; set; }

    public string ErroriValidazioneAsString
    {
        get
        {
            // Builds one line per validation error with a single "\n" between lines and none at
            // the start or end, so two errors give two "Matricola=..." lines. An exception, for
            // example from a null ErroriValidazione, ends the loop and returns the text built so
            // far.
            string _result = string.Empty;
            try
            {
                foreach (LogValErrore e in ErroriValidazione.Errori) {
                    _result += (string.IsNullOrEmpty(_result) ? string.Empty : "\n") + string.Format("Matricola={0} CFAzienda={1} Riga={2} Colonna={3} Errore=\"{4}\"", e.Matricola, e.CFAzienda, e.riga, e.pos, e.ErroreValidazione);
                }
            }
            catch { }
            return _result;
        }
    }
}
