/*
 * Holds the state for one validation run: the input envelope and its credentials, paths of the
 * working and output files, parsed models, datasets and timestamps. ValidaEstraiAziendeInput
 * checks that the fields and settings it needs are filled in, and throws on the first one that is
 * missing.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models
{
    public class AppData
    {
        public string Envelope { get; set; }
        public string Base64 { get; set; }
        public string Password { get; set; }
        public ModalitaEsecuzione Mod { get; set; }
        /// <summary>
        /// XmlSerializer skips this property, so an instance rebuilt from XML has ScriptDLL null,
        /// and ValidaEstraiAziendeInput will then throw. Because it is dynamic, its members are
        /// resolved only at runtime.
        /// </summary>
        [XmlIgnore]
        public dynamic ScriptDLL { get; set; }
        public string TCTLFile { get; set; }        
        public string CCFile { get; set; }
        public string LogValFile { get; set; }
        public string ForzatoFile { get; set; }
        public string ZippedFile { get; set; }
        public string XMLInput { get; set; }
        public string CurrentPath { get; set; }
        public string OutpathNormalizza { get; set; }
        public string IdFlusso { get; set; }
        public long IdLog { get; set; }
        public CCData[] matricole { get; set; }

        public List<CCModel>? listaCCModel { get; set; }
        public List<CCPosPaModel>? listaCCPosPaModel { get; set; }
        public List<PosAgriModel>? listaPosAgriModel { get; set; }
        /// <summary>
        /// This is a public field, not a property; XmlSerializer still writes it, but code that
        /// binds only to properties will not see it.
        /// </summary>
        public List<PosSportSpetModel>? listaPosSportSpetModel;
        public string OutputFile { get; set; }
        public string ReplaceFile { get; set; }
        public string AggiuntaNamespaceFile { get; set; }

        public DatiDMA? Aziende { get; set; }


        public DataSet? DataSetPosAgri { get; set; }
        
        public string CarContr_DMAG_DS { get; set; }
        public string PosAgriFile { get; set; }

        /// <summary>
        /// This is also a public field, so only member access that includes fields will see it.
        /// </summary>
        public string CarContr_PosSportSpet;

        public string UniEMPath;

        public DataSet? PosSportSpetDataSet { get; set; }
        public string AggiuntaNamespaceFileEmens { get; set; }
        public string PosSportSpetFile { get; set; }
        public FlagModel? FlagModel { get; set; }
        public string OutErrorsFile { get; set; }
        public DateTime TimeStampControlli { get; set; }

        public string UrlInstaller { get; set; }
        public string CurrentPathControlli { get; set; }
        public VersioneOS OS { get; set; }
        public DateTime? TimeStampRichiestaCCDMAG { get; set; }
        public string XMLRicevuta { get; set; }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, so one call reports at
        /// most one missing value. Null, empty and whitespace-only strings all count as missing. If
        /// configurazioniWorkspace is null, the call passes the CurrentPath check and then fails
        /// with a NullReferenceException. It returns nothing when every check passes.
        /// </summary>
        internal void ValidaEstraiAziendeInput(ConfigurazioniWorkspace configurazioniWorkspace)
        {
            if (string.IsNullOrWhiteSpace(CurrentPath))
            {
                throw new Exception("Il parametro CurrentPath non è valorizzato");
            }

            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.Applicazione_NomeCartella_WorkFolder))
            {
                throw new Exception("Il parametro WorkFolder non è valorizzato");
            }

            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.NomeFile_XSD_EnvelopeUniemens))
            {
                throw new Exception("Il parametro EnvelopeXSD non è valorizzato");
            }

            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.NomeFile_XSLT_EstraiAziende_UniemensLannovan))
            {
                throw new Exception("Il parametro EstraiAziendeXSLT non è valorizzato");
            }

            // Only null is tested here; the method does not check which runtime type ScriptDLL
            // holds.
            if (ScriptDLL == null)
            {
                throw new Exception("Il parametro ScriptDLL non è valorizzato");
            }

            if (string.IsNullOrWhiteSpace(XMLInput))
            {
                throw new Exception("Il parametro XMLInput non è valorizzato");
            }

            // This setting is checked last, so it is reported only when every earlier value is
            // present.
            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.ENV_RuntimeDLLNamespace))
            {
                throw new Exception("Il parametro XSLTRuntimeDLL non è valorizzato");
            }
        }
    }
}
