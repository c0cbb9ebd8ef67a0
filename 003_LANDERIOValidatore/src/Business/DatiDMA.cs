using LANDERIO.Validatore.Entities;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;
using SystemXml = System.Xml; 
using System.CodeDom.Compiler;
namespace LANDERIO.Validatore.Business
{
	[Serializable]
    public class DatiDMA
    {
        [System.Xml.Serialization.XmlElement()]
        public string RicostruzioneCarriera;

        [System.Xml.Serialization.XmlElement()]
        public ArrayOfAzienda ArrayOfAzienda { get; set; }
    }

    [System.SerializableAttribute()]
    public class ArrayOfAzienda
    {

        [System.Xml.Serialization.XmlElementAttribute("Azienda")]
        public Azienda[] Aziendas { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Azienda
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public string CFAzienda;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string PRGAZIENDA;


        [System.Xml.Serialization.XmlElementAttribute()]
        public EnteSede[] ArrayOfEnteSede;

        public string AnnoMeseDenuncia
        {
            get;
            set;
        }
    }

    public class EnteSede
    {

        [System.Xml.Serialization.XmlElementAttribute()]
        public ArrayOfPeriodo ArrayOfPeriodo;

        [System.Xml.Serialization.XmlElementAttribute("EnteAppartenenza")]
        public EnteNoCar EnteAppartenenza
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("SedeServizio")]
        public EnteNoCar SedeServizio
        {
            get;
            set;
        }

        
    }

    public class ArrayOfPeriodo
    {
        [System.Xml.Serialization.XmlElementAttribute("Periodo")]
        public Periodo[] Periodi
        {
            get;
            set;
        }
    }
}
