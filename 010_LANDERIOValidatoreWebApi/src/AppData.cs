using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;
using System;
using System.Collections.Generic;
using System.Data;

namespace LANDERIO.Validatore.WebApi
{
    /// <summary>
    /// Stato condiviso fra le chiamate: ogni azione legge quanto scritto dalle precedenti, quindi ne
    /// esiste una sola istanza per il processo (come l'AppData del worker).
    /// </summary>
    public class AppData
    {
        public List<PosSportSpetModel> listaPosSportSpetModel;
        public string CarContr_PosSportSpet;
        public string UniEMPath;
        public string Envelope { get; set; }
        public string Base64 { get; set; }
        public string Password { get; set; }
        public ModalitaEsecuzione Mod { get; set; }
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
        public string UrlInstaller { get; set; }
        public DateTime? TimeStampRichiestaCCDMAG { get; set; }
        public string XMLRicevuta { get; set; }
    }
}
