namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class DocumentElement {
    
    private DocumentElementPosContributiva[] itemsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("PosContributiva", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DocumentElementPosContributiva[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}
