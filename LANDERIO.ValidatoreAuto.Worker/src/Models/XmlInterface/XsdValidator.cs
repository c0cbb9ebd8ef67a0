/*
 * Collects compiled XML schemas and validates files against them, keeping the messages of the
 * latest run. AddSchema must be called first, because IsValid with no schemas leaves Errors empty
 * and returns true.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

public class XsdValidator
{

  // ATTRIBUTES, INDEXERS, PROPERTIES, GET/SET

  public List<XmlSchema> Schemas { get; set; } = new();
  public List<string> Errors { get; set; } = new();
  public List<string> Warnings { get; set; } = new();

  // METHODS


  public bool AddSchema(string schemaFileLocation)
  {

    XmlSchemaSet schemaSet = new XmlSchemaSet();
    try
    {
      schemaSet.Add(null, schemaFileLocation);
      schemaSet.Compile();
    }
    catch
    {
      // Any load or compile failure, such as a missing file or a broken schema, returns false and
      // adds nothing to Schemas.
      return false;
    }

    foreach (XmlSchema currItem in schemaSet.Schemas())
    {
      this.Schemas.Add(currItem);
    }


    return true;
  }




  public bool IsValid(string xmlLocation)
  {

    Errors.Clear();
    Warnings.Clear();

    if (Schemas.Count > 0)
    {
      XmlSchemaSet schemaSet = new XmlSchemaSet();
      foreach (XmlSchema schema in Schemas)
      {
        schemaSet.Add(schema);
      }

      XDocument xmlDoc = XDocument.Load(xmlLocation);
      // Messages are split by severity. Only errors make IsValid return false, and warnings are
      // kept for the caller.
      xmlDoc.Validate(schemaSet, (o, e) =>
      {
        if (e.Severity == XmlSeverityType.Warning)
        {
          Warnings.Add(e.Message);
        }
        else
        {
          Errors.Add(e.Message);
        }
      });
    }

    return Errors.Count == 0;

  }


}
