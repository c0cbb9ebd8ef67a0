namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DocumentElementPosContributiva {
    
    private string matricolaField;
    
    private string annoMeseField;
    
    private string cSCField;
    
    private string stringaCAField;
    
    private string sedeCompetenteField;
    
    private string raccULField;
    
    private string codiceFiscaleAziendaField;
    
    private string dataInizioAttivitaField;
    
    private string dataVariazioneStatoField;
    
    private string tipoCessazioneField;
    
    private string presenzaSospensioniField;
    
    private string periodiInterruzioneField;
    
    private string unitaProduttiveField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Matricola {
        get {
            return this.matricolaField;
        }
        set {
            this.matricolaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AnnoMese {
        get {
            return this.annoMeseField;
        }
        set {
            this.annoMeseField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CSC {
        get {
            return this.cSCField;
        }
        set {
            this.cSCField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string StringaCA {
        get {
            return this.stringaCAField;
        }
        set {
            this.stringaCAField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string SedeCompetente {
        get {
            return this.sedeCompetenteField;
        }
        set {
            this.sedeCompetenteField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string RaccUL {
        get {
            return this.raccULField;
        }
        set {
            this.raccULField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CodiceFiscaleAzienda {
        get {
            return this.codiceFiscaleAziendaField;
        }
        set {
            this.codiceFiscaleAziendaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataInizioAttivita {
        get {
            return this.dataInizioAttivitaField;
        }
        set {
            this.dataInizioAttivitaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataVariazioneStato {
        get {
            return this.dataVariazioneStatoField;
        }
        set {
            this.dataVariazioneStatoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string TipoCessazione {
        get {
            return this.tipoCessazioneField;
        }
        set {
            this.tipoCessazioneField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string PresenzaSospensioni {
        get {
            return this.presenzaSospensioniField;
        }
        set {
            this.presenzaSospensioniField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string PeriodiInterruzione {
        get {
            return this.periodiInterruzioneField;
        }
        set {
            this.periodiInterruzioneField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UnitaProduttive {
        get {
            return this.unitaProduttiveField;
        }
        set {
            this.unitaProduttiveField = value;
        }
    }
}
