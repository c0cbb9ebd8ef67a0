/*
 * Holds one record of string fields: identifiers, a parallel set suffixed Somm, a period, a
 * person's name and a residence address. The class is marked serializable and implements ICCmodel,
 * as PosSportSpetModel does, so code typed to that interface can carry either model.
 */
using System;
using System.Runtime.Serialization;

namespace LANDERIO.Validatore.Business
{
    /// <summary>
    /// Every property is a plain auto-property with no checks, so any field stays null until a
    /// caller sets it.
    /// </summary>
    [Serializable]
    public class PosAgriModel : ICCmodel
    {
        [DataMember]
        public string CIDA { get; set; }
        [DataMember]
        public string TipoRichiesta { get; set; }
        [DataMember]
        public string CIDAPadre { get; set; }
        [DataMember]
        public string CodiceFiscaleAziendaDich { get; set; }
        /// <summary>
        /// The Somm fields parallel the unsuffixed company fields but are stored apart, so setting
        /// one set never fills the other.
        /// </summary>
        [DataMember]
        public string CodiceFiscaleAziendaSomm { get; set; }
        [DataMember]
        public string CodiceProgressivoAziendaSomm { get; set; }
        [DataMember]
        public string TipoDitta1Somm { get; set; }
        [DataMember]
        public string TipoDitta2Somm { get; set; }
        [DataMember]
        public string Esito { get; set; }
        [DataMember]
        public string AnnoMeseDenuncia { get; set; }
        [DataMember]
        public string CodiceIstatAzienda { get; set; }
        [DataMember]
        public string CodiceProgressivoAzienda { get; set; }
        [DataMember]
        public string TipoDitta1 { get; set; }
        [DataMember]
        public string TipoDitta2 { get; set; }
        [DataMember]
        public string Cognome { get; set; }
        [DataMember]
        public string Nome { get; set; }
        [DataMember]
        public string AziendaSomministratrice { get; set; }
        /// <summary>
        /// Both lists are single strings, and whoever fills them decides any separator between
        /// items.
        /// </summary>
        [DataMember]
        public string ListaCIDACod { get; set; }
        [DataMember]
        public string ListaCodAg { get; set; }
        [DataMember]
        public string DenominazioneUrbanistica { get; set; }
        [DataMember]
        public string Indirizzo { get; set; }
        [DataMember]
        public string Civico { get; set; }
        [DataMember]
        public string Edificio { get; set; }
        [DataMember]
        public string Frazione { get; set; }
        [DataMember]
        public string CodiceIstatResidenza { get; set; }
        [DataMember]
        public string ProvinciaResidenza { get; set; }
        [DataMember]
        public string CAPResidenza { get; set; }
        [DataMember]
        public string ComuneResidenza { get; set; }
    }
}
