using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public class Elaborazione {
    public string Inizio { get; set; }

    [XmlElement("Errore")] public ElaborazioneErrore[] Errore { get; set; }

    public string Fine { get; set; }
}

[Serializable]
[GeneratedCode("xsd", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true)]
public class ElaborazioneErrore {
    [XmlElement("chiave")] public ElaborazioneErroreChiave[] chiave { get; set; }

    public string Msg { get; set; }

    [XmlElement("arg")] public ElaborazioneErroreArg[] arg { get; set; }

    [XmlAttribute] public string iderr { get; set; }

    [XmlAttribute] public int gravita { get; set; }

    [XmlIgnore] public bool gravitaSpecified { get; set; }

    [XmlAttribute] public string contesto { get; set; }
}

[Serializable]
[GeneratedCode("xsd", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true)]
public class ElaborazioneErroreChiave {
    [XmlAttribute] public string valore { get; set; }

    [XmlText] public string Value { get; set; }
}

[Serializable]
[GeneratedCode("xsd", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true)]
public class ElaborazioneErroreArg {
    [XmlAttribute] public string DatoErrato { get; set; }

    [XmlText] public string Value { get; set; }
}
