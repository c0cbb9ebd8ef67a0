/*
 * Holds the shared state of one worker run: file paths, the input XML, envelope and password
 * strings, loaded models and datasets, a dynamically typed script object and run flags. Steps read
 * and fill these members as the run proceeds. Before company extraction, ValidaEstraiAziendeInput
 * checks that the run state and the workspace configuration supply what that step needs. It throws
 * a plain Exception with an Italian message naming the first missing parameter.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;
using QuestPDF.Drawing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.WebSockets;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace LANDERIO.ValidatoreAuto.Worker
{
    public class AppData
    {
        public List<PosSportSpetModel> listaPosSportSpetModel;
        public string CarContr_PosSportSpet;

        public string UniEMPath;

        public string Envelope { get; set; }
        public string Base64 { get; set; }
        public string Password { get; set; }

        public ModalitaEsecuzione Mod { get; set; }

        /// <summary>
        /// XmlSerializer skips this member, so serializing or deserializing AppData never touches
        /// the runtime-bound script object; after deserialization it stays null until assigned.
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
        public string CurrentPathControlli { get; set; }
        public string OutpathNormalizza { get; set; }

        public string IdFlusso { get; set; }

        public long IdLog { get; set; }


        //EstraiAziende
        public CCData[] matricole { get; set; }
        public List<CCModel> listaCCModel { get; set; }
        public List<CCPosPaModel> listaCCPosPaModel { get; set; }
        public List<PosAgriModel> listaPosAgriModel { get; set; }
        public string OutputFile { get; set; }
        public string ReplaceFile { get; set; }
        public string AggiuntaNamespaceFile { get; set; }
        public DatiDMA Aziende { get; set; }
        public DataSet DataSetPosAgri { get; set; }
        
        public String CarContr_DMAG_DS { get; set; }

        public string PosAgriFile { get; set; }
        public DataSet PosSportSpetDataSet { get; set; }
        public string AggiuntaNamespaceFileEmens { get; set; }
        public string PosSportSpetFile { get; set; }
        
        public FlagModel FlagModel { get; set; }

        public string OutErrorsFile { get; set; }

        public DateTime TimeStampControlli { get; set; }


        public VersioneOS OS { get; set; }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so only one missing parameter
        /// is reported per call. A null, empty or whitespace-only string all count as missing; for
        /// example, CurrentPath set to "  " throws before any configuration value is read.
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


            // ScriptDLL is tested only against null, since it is an object and not a string; any
            // non-null value passes.
            if (ScriptDLL == null)
            {
                throw new Exception("Il parametro ScriptDLL non è valorizzato");
            }
            if (string.IsNullOrWhiteSpace(XMLInput))
            {
                throw new Exception("Il parametro XMLInput non è valorizzato");
            }
            // Despite its name in the message, this check reads the workspace namespace setting,
            // not an AppData member.
            if (string.IsNullOrWhiteSpace(configurazioniWorkspace.ENV_RuntimeDLLNamespace))
            {
                throw new Exception("Il parametro XSLTRuntimeDLL non è valorizzato");
            }
        }
    }
}
