/*
 * Declares the enumerations used by the XML interface model. All of them except TipoDenuncia are
 * data contracts with an empty namespace, so their members serialize by name.
 */
namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

#region CostantiSINO

[DataContract(Namespace = "")]
public enum CostantiSINO
{

  [EnumMember]
  NO = 0,

  [EnumMember]
  SI = 1
}

#endregion

#region GravitaMessaggio

/// <summary>
/// Numbering starts at 1, so a default-initialized value of 0 matches no named member.
/// </summary>
[DataContract(Namespace = "")]
public enum GravitaMessaggio
{
  [EnumMember]
  Info = 1,
  [EnumMember]
  Attenzione = 2,
  [EnumMember]
  Errore = 3,
}

#endregion

#region CodiciRitorno

[DataContract(Namespace = "")]
public enum CodiciRitorno
{
  [EnumMember]
  OK = 0,
  [EnumMember]
  ErroriForzabili = 1,
  [EnumMember]
  ErroriBloccanti = 2,
  [EnumMember]
  ErroriApplicativi = 3,
  [EnumMember]
  Avvisi = 4,
  [EnumMember]
  OKConForzatura = 5,
}

#endregion

#region ModalitaEsecuzione

[DataContract(Namespace = "")]
public enum ModalitaEsecuzione
{
  [EnumMember]
  Esecuzione = 1,
  [EnumMember]
  Prova = 2,
}

#endregion

#region ModalitaProxy

[DataContract(Namespace = "")]
public enum ModalitaProxy
{
  [EnumMember]
  Nessuno = 0,
  [EnumMember]
  Sistema = 1,
  [EnumMember]
  Personalizzato = 2,
}

#endregion

#region EsitiForzatura

[DataContract(Namespace = "")]
public enum EsitiForzatura
{
  [EnumMember]
  NonEseguita = 0,
  [EnumMember]
  Eseguita = 1,
}

#endregion

#region RitorniProgramma

/// <summary>
/// The values differ from CodiciRitorno: Avvisi is 1 here but 4 there, so the two enums cannot be
/// cast into each other by number.
/// </summary>
[DataContract(Namespace = "")]
public enum RitorniProgramma
{
  [EnumMember]
  OK = 0,
  [EnumMember]
  Avvisi = 1,
  [EnumMember]
  Errori = 2,
}

#endregion

#region TipoDenuncia

public enum TipoDenuncia
{
  Nessuno = 0,
  /// <summary>
  /// The implicit values follow Nessuno: Aziendale is 1, Individuale 2 and PosAgri 3. Reordering
  /// the members changes these numbers.
  /// </summary>
  Aziendale,
  Individuale,
  PosAgri,
}

#endregion
