using LANDERIO.Validatore.Entities;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using static LANDERIO.Validatore.Root;

namespace LANDERIO.Validatore.Business
{
    public class ControlliSemanticiBusiness
    {
        internal static dynamic TrasformazioneTCTL(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace)
        {
            return TrasformazioneData.TrasformazioneXSLT(xmlFileInput, stylesheet, scriptDLL, xmlFileOutput, runtimeDLLNamespace);
        }

        internal static List<ValidazioneModel> ValidazioneSchemaIn(string xmlInput_TCTL, string xsdFile)
        {
            return TrasformazioneData.ValidazioneSchemaInOut(xmlInput_TCTL, xsdFile, false);
        }

        internal static string VerificaControlliEstesi(string ccFile, string logVal, string employeeDLL, string xsltRuntimeDLL, dynamic scriptDLL, string stylesheet, string indexPath, string currentPath)
        {
            return TrasformazioneData.VerificaControlliEstesi(ccFile, logVal, employeeDLL, xsltRuntimeDLL, scriptDLL, stylesheet, indexPath, currentPath);
        }

        internal static ElaborazioneErrore[] DeserializzaErroriSemantici(string logValFile)
        {
            return ErroriControlliData.DeserializzaErroriSemantici(logValFile);
        }

        internal static bool PersistenzaErroriSemantici(List<ErroriControlliModel> listaErroriControlliModel)
        {
            return ErroriControlliData.PersistenzaErroriSemantici(listaErroriControlliModel);
        }

        #region LetturaErroriSemantici 
        internal static List<ErroriControlliModel> LetturaErroriSemantici()
        {
            return ErroriControlliData.LetturaErroriSemantici();
        }
        #endregion

        #region ForzaturaErroriSemantici 
        internal static string ForzaturaErroriSemantici(List<ErroriControlliModel> listaErrori, string percorsoCartellaZip, string ccFile)
        {
            return ErroriControlliData.ForzaturaErroriSemantici(listaErrori, percorsoCartellaZip, ccFile);
        }
        #endregion

        #region ValidazioneEnvelope
        internal static List<ValidazioneModel> ValidazioneEnvelope(string envelope, string fileXSD)
        {
            return TrasformazioneData.ValidazioneSchemaInOut(envelope, fileXSD, false);
        }

        internal static List<ValidazioneModel> ValidazioneSchemaOut(string xmlInput, string fileXSD)
        {
            return TrasformazioneData.ValidazioneSchemaInOut(xmlInput, fileXSD, false);
        }
        #endregion

        #region Errori Excel
        internal static FileErrori EsportazioneExcelErrori(string logValFile)
        {
            return ErroriControlliData.EsportazioneExcelErrori(logValFile);
        }
        #endregion

        #region Errori PDF
        internal static FileErrori EsportazionePDFErrori(string logValFile, string inputFile)
        {
            return ErroriControlliData.EsportazionePDFErrori(logValFile, inputFile);
        }

        #endregion
    }


    #region Classi RichiestaVerificaDMA

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class RichiestaVerifica
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public DatiDMA DatiDMA;
    }

    [System.SerializableAttribute()]
    public class DatiDMA
    {
        [System.Xml.Serialization.XmlElementAttribute()]
        public ArrayOfAzienda ArrayOfAzienda { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string RicostruzioneCarriera;
    }

    [Serializable]
    public class ArrayOfAzienda
    {
        [XmlElement("Azienda")]
        public Azienda[] Aziendas { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Azienda
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public string CFAzienda;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string PRGAZIENDA;

        [System.Xml.Serialization.XmlElementAttribute()]
        public EnteSede[] ArrayOfEnteSede;

        public string AnnoMeseDenuncia { get; set; }
    }

    public class EnteSede
    {

        [XmlElement("EnteAppartenenza")]
        public EnteNoCar EnteAppartenenza { get; set; }

        [XmlElement("SedeServizio")]
        public EnteNoCar SedeServizio { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ArrayOfPeriodo ArrayOfPeriodo;
    }

    [System.SerializableAttribute()]
    public class EnteNoCar
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public string CFAzienda;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string PRGAZIENDA;
    }

    public class ArrayOfPeriodo
    {
        [XmlElement("Periodo")]
        public Periodo[] Periodi { get; set; }
    }

    [System.SerializableAttribute()]
    public class Periodo
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public string GiornoInizio;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string GiornoFine;
    }
    #endregion
}
