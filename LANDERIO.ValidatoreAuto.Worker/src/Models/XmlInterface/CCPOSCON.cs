using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName = "PosContributiva")]
public class RecordCCPosContributiva
{
    [XmlElement("Matricola")]
    public string Matricola { get; set; }

    [XmlElement("AnnoMese")]
    public string AnnoMese { get; set; }

    [XmlElement("CSC")]
    public string CSC { get; set; }

    [XmlElement("StringaCA")]
    public string StringaCA { get; set; }

    [XmlElement("SedeCompetente")]
    public string SedeCompetente { get; set; }

    [XmlElement("RaccUL")]
    public string RaccUL { get; set; }

    [XmlElement("CodiceFiscaleAzienda")]
    public string CodiceFiscaleAzienda { get; set; }

    [XmlElement("DataInizioAttivita")]
    public string DataInizioAttivita { get; set; }

    [XmlElement("DataVariazioneStato")]
    public string DataVariazioneStato { get; set; }

    [XmlElement("TipoCessazione")]
    public string TipoCessazione { get; set; }

    [XmlElement("PresenzaSospensioni")]
    public string PresenzaSospensioni { get; set; }

    [XmlElement("PeriodiInterruzione")]
    public string PeriodiInterruzione { get; set; }

    [XmlElement("UnitaProduttive")]
    public string UnitaProduttive { get; set; }
}

[XmlRoot(ElementName = "DocumentElement")]
public class CCPosContributiva : List<RecordCCPosContributiva>
{
    public void Restore(string fileName)
    {
        this.Clear();
        DataSet _dataSet = new DataSet();
        _dataSet.ReadXml(fileName);
        if (_dataSet.Tables.Count == 1)
        {
            foreach (DataRow row in _dataSet.Tables[0].Rows)
            {
                this.Add(
                    new RecordCCPosContributiva() {
                        Matricola = Convert.ToString(row["Matricola"]),
                        AnnoMese = Convert.ToString(row["AnnoMese"]),
                        CSC = Convert.ToString(row["CSC"]),
                        StringaCA = Convert.ToString(row["StringaCA"]),
                        SedeCompetente = Convert.ToString(row["SedeCompetente"]),
                        RaccUL = Convert.ToString(row["RaccUL"]),
                        CodiceFiscaleAzienda = Convert.ToString(row["CodiceFiscaleAzienda"]),
                        DataInizioAttivita = Convert.ToString(row["DataInizioAttivita"]),
                        DataVariazioneStato = Convert.ToString(row["DataVariazioneStato"]),
                        TipoCessazione = Convert.ToString(row["TipoCessazione"]),
                        PresenzaSospensioni = Convert.ToString(row["PresenzaSospensioni"]),
                        PeriodiInterruzione = Convert.ToString(row["PeriodiInterruzione"]),
                        UnitaProduttive = Convert.ToString(row["UnitaProduttive"])
                    }
                );
            }
        }
    }
}

[Serializable()]
[DesignerCategory("code")]
[DebuggerStepThrough()]
[GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace="", IsNullable=false)]
public class DocumentElement {
    
    private DocumentElementPosContributiva[] itemsField;
    
    [XmlElement("PosContributiva", Form=XmlSchemaForm.Unqualified)]
    public DocumentElementPosContributiva[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}
    
[Serializable()]
[DesignerCategory("code")]
[DebuggerStepThrough()]
[GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[XmlType(AnonymousType = true)]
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

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string Matricola {
        get {
            return this.matricolaField;
        }
        set {
            this.matricolaField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string AnnoMese {
        get {
            return this.annoMeseField;
        }
        set {
            this.annoMeseField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string CSC {
        get {
            return this.cSCField;
        }
        set {
            this.cSCField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string StringaCA {
        get {
            return this.stringaCAField;
        }
        set {
            this.stringaCAField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string SedeCompetente {
        get {
            return this.sedeCompetenteField;
        }
        set {
            this.sedeCompetenteField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string RaccUL {
        get {
            return this.raccULField;
        }
        set {
            this.raccULField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string CodiceFiscaleAzienda {
        get {
            return this.codiceFiscaleAziendaField;
        }
        set {
            this.codiceFiscaleAziendaField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string DataInizioAttivita {
        get {
            return this.dataInizioAttivitaField;
        }
        set {
            this.dataInizioAttivitaField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string DataVariazioneStato {
        get {
            return this.dataVariazioneStatoField;
        }
        set {
            this.dataVariazioneStatoField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string TipoCessazione {
        get {
            return this.tipoCessazioneField;
        }
        set {
            this.tipoCessazioneField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string PresenzaSospensioni {
        get {
            return this.presenzaSospensioniField;
        }
        set {
            this.presenzaSospensioniField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string PeriodiInterruzione {
        get {
            return this.periodiInterruzioneField;
        }
        set {
            this.periodiInterruzioneField = value;
        }
    }

    [XmlElement(Form=XmlSchemaForm.Unqualified)]
    public string UnitaProduttive {
        get {
            return this.unitaProduttiveField;
        }
        set {
            this.unitaProduttiveField = value;
        }
    }
}
