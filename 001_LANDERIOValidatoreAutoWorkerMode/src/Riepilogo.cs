/*
 * Holds a run summary serialized by DataContractSerializer with an empty namespace. It has integer
 * counters of items to process, processed, excluded, valid, invalid, error-bearing and forced,
 * plus start and end timestamps and two durations stored as text.
 */
namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

using System.Runtime.Serialization;
using System;

[DataContract(Namespace = "")]
public class Riepilogo
{

  [DataMember]
  public int FlussiDaElaborare { get; set; }

  [DataMember]
  public int FlussiElaborati { get; set; }

  [DataMember]
  public int FlussiEsclusi { get; set; }

  [DataMember]
  public int FlussiElaboratiCorrettamente { get; set; }

  [DataMember]
  public int FlussiNonValidi { get; set; }

  [DataMember]
  public int FlussiConErroriBloccanti { get; set; }

  [DataMember]
  public int FlussiConErroriForzabili { get; set; }

  [DataMember]
  public int FlussiConErroriApplicativi { get; set; }

  [DataMember]
  public int FlussiForzati { get; set; }

  [DataMember]
  public DateTime TimeStampInizio { get; set; }

  [DataMember]
  public DateTime TimeStampFine { get; set; }

  /// <summary>
  /// Kept as a string rather than a TimeSpan, so the text is carried through in whatever format the
  /// writer produced.
  /// </summary>
  [DataMember]
  public string DurataComplessiva { get; set; }

  [DataMember]
  public string DurataMediaFlussi { get; set; }

}
