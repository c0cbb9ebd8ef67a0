using System.Xml.Serialization;
using LANDERIO.ValidatoreAuto.Commons;
using LANDERIO.ValidatoreAuto.Worker.Models.WebServices;
using Microsoft.Extensions.Configuration;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Versione del Gestionale
/// </summary>
[XmlRoot(ElementName = "Versione")]
public class IndexVersione
{
    /// <summary>
    /// VersCtrl
    /// </summary>
    [XmlElement("VersCtrl")]
    public string VersCtrl { get; set; } = null!;

    [XmlElement("VersProt")]
    public string VersProt { get; set; } = null!;

    [XmlElement("VersSFTW")]
    public string VersSFTW { get; set; } = null!;
}


/// <summary>
/// Informazioni sul file Index.xml
/// </summary>
[XmlRoot]
public class IndexElencoGruppo
{
    /// <summary>
    /// Elenco dei File da estrarre e utilizzare
    /// </summary>
    [XmlElement] public List<string>? Nome { get; set; }
}


/// <summary>
/// Informazioni sul file Index.xml
/// </summary>
[XmlRoot(ElementName = "Elenco")]
public class IndexElenco
{
    /// <summary>
    /// Elenco dei File XSD da estrarre e utilizzare
    /// </summary>
    [XmlElement("FilesXSD")] public IndexElencoGruppo FilesXSD { get; set; } = null!;

    /// <summary>
    /// Elenco dei File XML da estrarre e utilizzare
    /// </summary>
    [XmlElement("FilesXML")] public IndexElencoGruppo FilesXML { get; set; } = null!;

    /// <summary>
    /// Elenco dei File XSLT da estrarre e utilizzare
    /// </summary>
    [XmlElement("FilesXSLT")] public IndexElencoGruppo FilesXSLT { get; set; } = null!;
}

/// <summary>
/// Informazioni sul file Index.xml
/// </summary>
[XmlRoot(ElementName = "Dati")]
public class Index
{
    /// <summary>
    /// Ambiente nel quale si sta agendo
    /// </summary>
    [XmlIgnore]
    public Ambiente Ambiente { get; set; }
    
    /// <summary>
    /// Versione del gestionale utilizzato
    /// </summary>
    [XmlElement("Versione")]
    public IndexVersione Versione { get; set; } = null!;

    /// <summary>
    /// Elenco dei file XSD da estrarre e utilizzare
    /// </summary>
    [XmlElement("Elenco")]
    public IndexElenco Elenco { get; set; } = null!;

    /// <summary>
    /// Caricamento dell'index sulla base del percorso fornito
    /// </summary>
    /// <param name="indexFileName"></param>
    /// <returns></returns>
    public static Index Restore(string indexFileName) {
        using StreamReader sr = new(indexFileName);
        // The root element must be Dati, with Versione and Elenco as children, to match the
        // attributes on this type.
        XmlSerializer serializer = new(typeof(Index));
        return (Index)serializer.Deserialize(sr)!;
    }

    /// <summary>
    /// Download dei files elencati effettuati
    /// </summary>
    /// <param name="remoteBasePath"></param>
    /// <param name="localBasePath"></param>
    public void DownloadAll(string remoteBasePath, string localBasePath) {
        // Removes both the local schema root and the destination before downloading, so files not
        // listed in the current index never survive a refresh.
        var httpClient = new MyHttpClientHandler();
        var siteXSDs = PathHelper.CombineUrlSegments(remoteBasePath, FilesConstants.FilesXSD);
        var localRoot = Startup.LocalXSDPath;
        var dest = Startup.XSDNeededPath;
        
        if (Directory.Exists(localRoot))
            Directory.Delete(localRoot, true);
        if (Directory.Exists(dest))
            Directory.Delete(dest, true);
        
        // The destination is recreated empty because it was just deleted and each download writes
        // directly into it.
        Directory.CreateDirectory(dest);

        Console.Write($"\nDownload of required XSDs: {siteXSDs}/");
        // Nome is assumed non-null; an index without any FilesXSD names throws here, after the old
        // folders have already been removed.
        foreach (var s in this.Elenco.FilesXSD.Nome!)
        {
            // Path.Combine joins a URL with the file name; the name is appended as it appears in
            // the index.
            var xsd = Path.Combine(siteXSDs, s);
            // Each download is awaited synchronously, one file at a time, so a failure stops the
            // loop with only part of the files downloaded.
            httpClient.DownloadPageAsUtf8(xsd, Path.Combine(dest, s))!.Wait();
            Console.Write($"{s}, ");
        }
    }
}
