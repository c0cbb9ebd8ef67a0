/*
 * Defines the root of the XML interface document, grouping environment, messages, files to
 * process, forcings, summary and outcomes, and adds helpers around it. Messages are appended to
 * AreaMessaggi, optionally with a clock prefix. IsValid checks an XML file with XsdValidator
 * against an XSD placed under the startup path. Restore deserializes a file into a new instance.
 */
namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Microsoft.VisualBasic;

[DataContract(Namespace = "")]
public class UniEMensIndivAutoInterface
{

  [DataMember]
  public Ambiente Ambiente { get; set; }

  [DataMember]
  public AreaMessaggi AreaMessaggi { get; set; }

  [DataMember]
  public FileDaElaborare FileDaElaborare { get; set; }

  [DataMember]
  public ForzaturaElaborazioni ForzaturaElaborazioni { get; set; }

  [DataMember]
  public Riepilogo Riepilogo { get; set; }

  [DataMember]
  public EsitiElaborazione EsitiElaborazione { get; set; }

  public void AddMessaggio(GravitaMessaggio gravita, bool isVerbose, string testo)
  {
    // AreaMessaggi and its Messaggi list must already exist, because nothing here creates them.
    this.AreaMessaggi.Messaggi.Add(new Messaggio()
    {
      Gravita = gravita,
      IsVerbose = isVerbose,
      Testo = testo,
    });
  }

  public void AddMessaggioConTimestamp(GravitaMessaggio gravita, bool isVerbose, string testo)
  {

    this.AreaMessaggi.Messaggi.Add(new Messaggio()
    {
      Gravita = gravita,
      IsVerbose = isVerbose,
      Testo = DateTime.Now.ToString("HH:mm:ss") + " - " + testo,
    });
  }

  public bool IsValid(string xmlFileName, string startupPath, out string validationMessages)
  {

    XsdValidator xsdValidator = new();

    // A backslash is always inserted, so startupPath is expected without a trailing separator.
    string schemaFileName = $@"{startupPath}{@"\UniEMensIndivAutoInterface.xsd"}";
    if (xsdValidator.AddSchema(schemaFileName))
    {
      if (xsdValidator.IsValid(xmlFileName))
      {
        validationMessages = "";
        return true;
      }
    }
    else
    {
      validationMessages = $@"Impossibile caricare lo schema XSD ""{schemaFileName}""";
      return false;
    }

    // This is reached only when the schema loaded but validation failed. Errors are joined with
    // "<=====>", so errors A and B give "A<=====>B".
    validationMessages = string.Join("<=====>", xsdValidator.Errors);

    return false;

  }

  public UniEMensIndivAutoInterface Restore(string fileName)
  {

    XDocument xDocument = XDocument.Load(fileName);
    object? obj = null;

    DataContractSerializer serializer = new(typeof(UniEMensIndivAutoInterface), "UniEMensIndivAutoInterface", "");

    using (XmlReader xmlReader = xDocument.CreateReader())
    {
      obj = serializer.ReadObject(xmlReader);
    }

    return obj != null ? (UniEMensIndivAutoInterface)obj : new UniEMensIndivAutoInterface();

  }

}
