/*
 * Describes a published set of control files and downloads them. Restore deserializes an index
 * rooted at Dati, which holds version strings and three name lists for XSD, XML and XSLT files.
 * DownloadAll then fetches each listed name from the remote base into the matching local subfolder
 * and checks each file's path and SHA-512 hash. Ambiente is not part of the XML and must be set
 * before downloading, because each success is logged through Ambiente.Interface.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName="Versione")]
public class IndexVersione {
    [XmlElement("VersCtrl")]
    public string VersCtrl { get; set; }

    [XmlElement("VersProt")]
    public string VersProt { get; set; }

    [XmlElement("VersSFTW")]
    public string VersSFTW { get; set; }
}

[XmlRoot]
public class IndexElencoGruppo {
    /// <summary>
    /// Nome starts as an empty list, so a group with no Nome elements downloads nothing instead of
    /// failing on null.
    /// </summary>
    public IndexElencoGruppo() {
        Nome = new List<string>();
    }

    [XmlElement]
    public List<string> Nome { get; set; }
}

[XmlRoot(ElementName="Elenco")]
public class IndexElenco {
    public IndexElenco() {
        FilesXSD = new IndexElencoGruppo();
        FilesXML = new IndexElencoGruppo();
        FilesXSLT = new IndexElencoGruppo();
    }

    [XmlElement("FilesXSD")]
    public IndexElencoGruppo FilesXSD { get; set; }

    [XmlElement("FilesXML")]
    public IndexElencoGruppo FilesXML { get; set; }

    [XmlElement("FilesXSLT")]
    public IndexElencoGruppo FilesXSLT { get; set; }
}

[XmlRoot(ElementName="Dati")]
public class Index
{
    public Index() {
        Versione = new IndexVersione();
        Elenco = new IndexElenco();
    }

    [XmlIgnore]
    public Ambiente Ambiente { get; set; }

    [XmlElement("Versione")]
    public IndexVersione Versione { get; set; }

    [XmlElement("Elenco")]
    public IndexElenco Elenco { get; set; }

    /// <summary>
    /// Any failure, from a missing file to an unexpected root or schema, is rethrown as an
    /// XmlException with the original exception as its inner exception.
    /// </summary>
    public static Index Restore(string indexFileName) {
        try {
            System.Xml.Serialization.XmlSerializer _xs = new System.Xml.Serialization.XmlSerializer(typeof(Index));
            using (TextReader _rdr = new StreamReader(indexFileName))
            {
                return _xs.Deserialize(_rdr) as Index;
            }
        }
        catch (Exception ex) {
            throw new System.Xml.XmlException(String.Format("Impossibile deserializzare il file {0}, è possibile che sia corrotto o con uno schema non previsto", indexFileName), ex);
        }
    }

    public void DownloadAll(string remoteBasePath, string localBasePath) {
        // Groups run in the order XML, XSD, XSLT. The first file that throws stops the rest, and
        // files already written stay on disk.
        Elenco.FilesXML.Nome.ForEach((f) => DownloadFile(remoteBasePath, localBasePath, "XML", f));
        Elenco.FilesXSD.Nome.ForEach((f) => DownloadFile(remoteBasePath, localBasePath, "XSD", f));
        Elenco.FilesXSLT.Nome.ForEach((f) => DownloadFile(remoteBasePath, localBasePath, "XSLT", f));
    }

    private void DownloadFile(string remoteBasePath, string localBasePath, string groupName, string fileName) {
        // The remote path is base/group/name and must form an absolute URI for the Uri constructor
        // below. The local folder base/group must already exist, because File.WriteAllBytes does
        // not create it.
        string _remoteFilePath = Path.Combine(Path.Combine(remoteBasePath, groupName), fileName);
        string _localGroupPath = Path.GetFullPath(Path.Combine(localBasePath, groupName));
        string _localFilePath = Path.GetFullPath(Path.Combine(_localGroupPath, fileName));
        // The trailing separator stops a sibling folder such as "XMLold" from passing the prefix
        // test. For the group "/data/XML", the name "../XSD/a.xsd" resolves to "/data/XSD/a.xsd",
        // which does not start with "/data/XML/", so it throws. An absolute name is caught the
        // same way, because Path.Combine returns it unchanged.
        string _localGroupPrefix = Path.EndsInDirectorySeparator(_localGroupPath) ? _localGroupPath : _localGroupPath + Path.DirectorySeparatorChar;
        if (!_localFilePath.StartsWith(_localGroupPrefix, StringComparison.Ordinal))
        {
            throw new IOException(String.Format("Il download del file \"{0}\" è fallito: il percorso locale \"{1}\" non è interno alla cartella \"{2}\"", _remoteFilePath, _localFilePath, _localGroupPath));
        }

        Uri _remoteURL = new Uri(_remoteFilePath);
        string _remoteHash = string.Empty;
        string _localHash = string.Empty;
        // Scarica il file
        using (System.Net.WebClient client = new System.Net.WebClient()) {
            byte[] _uriBytes = null;
            try {
                _uriBytes = client.DownloadData(_remoteURL);
            }
            catch (Exception ex) {
                throw new IOException(String.Format("Il download del file \"{0}\" è fallito: {1}", _remoteFilePath, ExceptionDumper.DumpException(ex)));
            }
            // Calcola l'HASH
            using (System.Security.Cryptography.SHA512 hsh = System.Security.Cryptography.SHA512.Create())
            {
                hsh.ComputeHash(_uriBytes);
                // The hash text is the SHA-512 digest written as 128 uppercase hex digits, with
                // BitConverter's dashes removed.
                _remoteHash = BitConverter.ToString(hsh.Hash).Replace("-", string.Empty).ToUpper();
            }

            // Salva il file
            File.WriteAllBytes(_localFilePath, _uriBytes);
        }

        // Controlla intergrità HASH
        if (File.Exists(_localFilePath))
        {
            byte[] _localFileBytes = null;
            try {
                // The saved file is read back and hashed again so that the check covers what
                // reached the disk, not only what was received.
                _localFileBytes = File.ReadAllBytes(_localFilePath);
            }
            catch (Exception ex) {
                throw new IOException(String.Format("Il download del file \"{0}\" è fallito: impossibile accedere al file scaricato \"{1}\". L'errore rilevato è: {2}", _remoteFilePath, _localFilePath, ExceptionDumper.DumpException(ex)));
            }

            // Calcola l'HASH
            using (System.Security.Cryptography.SHA512 hsh = System.Security.Cryptography.SHA512.Create())
            {
                hsh.ComputeHash(_localFileBytes);
                _localHash = BitConverter.ToString(hsh.Hash).Replace("-", string.Empty).ToUpper();
            }

            // The comparison ignores case. A mismatch, like a missing file, throws IOException
            // after the bytes have already been written.
            if (string.Compare(_remoteHash, _localHash, true) != 0)
            {
                throw new IOException(String.Format("Il download del file \"{0}\" su \"{1}\" è fallito: hash non corrispondente", _remoteFilePath, _localFilePath));
            }
        }
        else
        {
            throw new IOException(String.Format("Il download del file \"{0}\" su \"{1}\" è fallito: file locale non trovato", _remoteFilePath, _localFilePath));
        }

        // Reached only when every check has passed. The message joins the group and file name with
        // a backslash.
        Ambiente.Interface.AddMessaggioConTimestamp(GravitaMessaggio.Info, true, string.Format("Download OK file \"{0}\\{1}\"", groupName, Path.GetFileName(_localFilePath)));
    }
}

public static class ExceptionDumper {
    public static string DumpException(Exception ex) {
        // Starts from ex.ToString() and walks the InnerException chain to its end, appending each
        // one's ToString after a CRLF and a dashed line.
        string msgFull = ex.ToString();
        Exception currEx = ex.InnerException;
        while (currEx != null) {
            msgFull += "\r\n";
            msgFull += "-------------------------------";
            msgFull += currEx.ToString();
            currEx = currEx.InnerException;
        }
        return msgFull;
    }
}
