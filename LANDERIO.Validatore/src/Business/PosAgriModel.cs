/*
 * Data object for an agricultural contribution position, grouped into the position with its
 * outcome, the request details, and the residence address. Every member is a string property
 * marked DataMember, and the class itself is marked Serializable and implements ICCmodel. It holds
 * no logic, so any validation of these values happens elsewhere.
 */
using System;
using System.Runtime.Serialization;

namespace LANDERIO.Validatore.Business
{
    [Serializable()]
    public class PosAgriModel : ICCmodel
    {
        #region POSIZIONE CONTRIBUTIVA AGRICOLA                

        [DataMember] public string CIDA { get; set; }
        [DataMember] public string TipoRichiesta { get; set; }
        /// <summary>
        /// CIDAPadre sits next to CIDA and is of the same string form; nothing in this class links
        /// or checks the two.
        /// </summary>
        [DataMember] public string CIDAPadre { get; set; }
        [DataMember] public string CodiceFiscaleAziendaDich { get; set; }
        [DataMember] public string CodiceFiscaleAziendaSomm { get; set; }
        [DataMember] public string CodiceProgressivoAziendaSomm { get; set; }
        [DataMember] public string TipoDitta1Somm { get; set; }
        [DataMember] public string TipoDitta2Somm { get; set; }

        /// <summary>
        /// Esito is the only outcome field; as plain text, it has no set of allowed values enforced
        /// here.
        /// </summary>
        [DataMember] public string Esito { get; set; }

        #endregion

        #region RICHIESTA POSIZIONE CONTRIBUTIVA AGRICOLA
        [DataMember] public string AnnoMeseDenuncia { get; set; }
        [DataMember] public string CodiceIstatAzienda { get; set; }
        [DataMember] public string CodiceProgressivoAzienda { get; set; }
        [DataMember] public string TipoDitta1 { get; set; }
        [DataMember] public string TipoDitta2 { get; set; }
        [DataMember] public string Cognome { get; set; }
        [DataMember] public string Nome { get; set; }
        [DataMember] public string AziendaSomministratrice { get; set; }
        /// <summary>
        /// ListaCIDACod and ListaCodAg are single strings despite naming lists; this class imposes
        /// no separator or format on what they carry.
        /// </summary>
        [DataMember] public string ListaCIDACod { get; set; }
        [DataMember] public string ListaCodAg { get; set; }
        #endregion

        #region Indirizzo        

        /// <summary>
        /// Codes such as CAPResidenza and CodiceIstatResidenza are strings, so leading zeros
        /// survive; for example, a postal code of 00100 keeps both zeros.
        /// </summary>
        [DataMember] public string DenominazioneUrbanistica { get; set; }
        [DataMember] public string Indirizzo { get; set; }
        [DataMember] public string Civico { get; set; }
        [DataMember] public string Edificio { get; set; }
        [DataMember] public string Frazione { get; set; }
        [DataMember] public string CodiceIstatResidenza { get; set; }
        [DataMember] public string ProvinciaResidenza { get; set; }
        [DataMember] public string CAPResidenza { get; set; }
        [DataMember] public string ComuneResidenza { get; set; }

        #endregion
    }
}
