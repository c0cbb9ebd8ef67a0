/*
 * Holds the run settings read from configuration and turns them into the folder and file paths the
 * worker uses. It also sets up the network proxy and clears out old working files. The DataMember
 * properties carry the configured choices. ImpostaPercorsi derives most Folder_ and File_
 * properties from them and from Interface, so it must run after the settings are loaded and
 * Interface is assigned, and before any derived path is read. SetDependantFileNames and
 * EnsureFolder read Interface.Id, the Remote properties read and write straight through to
 * Interface, and GestioneProxy changes the process-wide HttpClient default proxy. The cleanup
 * methods walk folders with DirectoryTools and delete matching entries past an age limit, ignoring
 * errors on single entries.
 */
using System.Xml.Serialization;
using LANDERIO.Validatore;
using LANDERIO.Validatore.Models.XmlInterface;
using System.Runtime.Serialization;
using System.Net;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
#pragma warning disable CS8618 // Il campo non nullable deve contenere un valore diverso da Null all'uscita del costruttore. È consigliabile aggiungere il modificatore "Richiesto" o dichiarare il campo con un valore Null

    /// <summary>
    /// Only members marked DataMember belong to the data contract, in an empty namespace.
    /// Interface, the two indexes and the computed paths are left out; XmlIgnore also keeps them
    /// out when XmlSerializer is used, so they are filled at run time.
    /// </summary>
    [DataContract(Namespace = "")]
    public class Ambiente
    {
        /// <summary>
        /// Runtime link to the interface data. ImpostaPercorsi, SetDependantFileNames,
        /// DownloadControlli, the Remote properties and EnsureFolder with cleanup enabled all
        /// dereference it, so it must be set before any of them is used.
        /// </summary>
        [XmlIgnore]
        public UniEMensIndivAutoInterface Interface { get; set; }

        [DataMember]
        public RitorniProgramma RitornoProgramma { get; set; }

        /// <summary>
        /// Drives several derived values: the controls folder name, the index file names and the
        /// default remote base URL. It must be non-null before ImpostaPercorsi, because
        /// Path.Combine throws ArgumentNullException on a null part.
        /// </summary>
        [DataMember]
        public string VersioneProtocolloInterfaccia { get; set; }

        [DataMember]
        public string PercorsoFileTemporanei { get; set; }

        /// <summary>
        /// Blank or whitespace means the application base directory is used as the output folder.
        /// </summary>
        [DataMember]
        public string PercorsoOutput { get; set; }

        /// <summary>
        /// Takes effect only when it is non-blank and SeparaPercorsiOutput is S; otherwise results
        /// share the output folder.
        /// </summary>
        [DataMember]
        public string PercorsoFilesEsito { get; set; }

        [DataMember]
        public string PercorsoFileLog { get; set; }

        /// <summary>
        /// When blank, ImpostaPercorsi overwrites it with Automazione.log.
        /// </summary>
        [DataMember]
        public string NomeFileLog { get; set; }

        [DataMember]
        public CostantiSINO AbilitaForzaturaAutomatica { get; set; }

        /// <summary>
        /// Only the value S makes PercorsoFilesEsito a separate result folder; any other value
        /// keeps results in the output folder.
        /// </summary>
        [DataMember]
        public CostantiSINO SeparaPercorsiOutput { get; set; }

        /// <summary>
        /// Optional. When null, GestioneProxy returns without touching the HttpClient default
        /// proxy.
        /// </summary>
        [DataMember]
        public ProxyRete ProxyRete { get; set; }

        [DataMember]
        public CostantiSINO EchoMessaggiSuConsole { get; set; }

        [DataMember]
        public CostantiSINO MessaggiVerbosi { get; set; }

        #region Indexes
        [XmlIgnore]
        public Index UniEmensIndex { get; set; }

        [XmlIgnore]
        public Index EMensIndex { get; set; }
        #endregion

        #region Percorsi

        /// <summary>
        /// Probes write access by actually creating and then deleting test.txt in the folder. Any
        /// exception yields false, including a missing folder or a delete that fails after a
        /// successful write. Being static, it uses none of the configured paths.
        /// </summary>
        public static bool IsDirectoryWritable(string dirPath)
        {
            string testFileName = System.IO.Path.Combine(dirPath, "test.txt");
            try
            {
                System.IO.File.WriteAllText(testFileName, "test");
                System.IO.File.Delete(testFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Derives the runtime paths in dependency order: output folder first, then the result
        /// (backup) folder from it, then the temp folder from both, then everything built on those.
        /// Reordering breaks this, since later assignments read properties set earlier. Interface
        /// must be non-null, and VersioneProtocolloInterfaccia must be set, because Path.Combine
        /// throws on null parts.
        /// </summary>
        public void ImpostaPercorsi()
        {
            //Calcola i percorsi del file di log e delle cartelle
            Folder_OutputPath = string.IsNullOrWhiteSpace(PercorsoOutput) ? AppContext.BaseDirectory : PercorsoOutput;

            // Example: PercorsoOutput D:\out, PercorsoFilesEsito D:\esiti and SeparaPercorsiOutput
            // N give D:\out. The same values with S give D:\esiti, which then also makes
            // Folder_TempPath D:\out\tempFiles.
            Folder_BackupPath = string.IsNullOrWhiteSpace(PercorsoFilesEsito) ?
                Folder_OutputPath : (SeparaPercorsiOutput == CostantiSINO.S) ? PercorsoFilesEsito : Folder_OutputPath;
            ;

            // The default is written back into the serialized property itself, so later reads see
            // it. For example, the CC log becomes {CCFileName}_Automazione.log in the output
            // folder, because only the name without extension is reused there.
            if (string.IsNullOrWhiteSpace(NomeFileLog)) { NomeFileLog = "Automazione.log"; }
            // The log folder falls back to PercorsoOutput and then to the application base
            // directory, the same chain as Folder_OutputPath. With all three settings blank, the
            // log is Automazione.log next to the executable.
            File_LOGPath = Path.Combine(
                string.IsNullOrWhiteSpace(PercorsoFileLog) ? (string.IsNullOrWhiteSpace(PercorsoOutput) ? AppContext.BaseDirectory : PercorsoOutput) : PercorsoFileLog, NomeFileLog);


            //Calcola le eventuali cartelle aggiuntive necessarie per il backup e la creazione dei files di output
            Folder_TempPath = (Folder_BackupPath == Folder_OutputPath) ? string.Empty : Folder_OutputPath + "\\tempFiles";

            // Folder_TempPath is empty when the result folder and the output folder coincide.
            // Otherwise it is the "tempFiles" subfolder of the resolved output folder.
            Folder_ControlliPath = Path.Combine(DirectoryFinder.ControlliBaseDirectory, VersioneProtocolloInterfaccia);

            //Path per i programmi esterni
            Folder_XMLLocalPath = Path.Combine(Folder_ControlliPath, CostantiApp.XMLLocalDir);
            // All XML, XSD and XSLT folders hang under Folder_ControlliPath, which is the controls
            // base directory plus the protocol version. Changing VersioneProtocolloInterfaccia
            // therefore switches the whole set.
            Folder_XSDLocalPath = Path.Combine(Folder_ControlliPath, CostantiApp.XSDLocalLibDir);
            Folder_XSLTLocalPath = Path.Combine(Folder_ControlliPath, CostantiApp.XSLTLocalLibDir);
            Folder_XMLLocalEMensPath = Path.Combine(Folder_ControlliPath, CostantiApp.XMLEMensLocalDir);
            Folder_XSDLocalEMensPath = Path.Combine(Folder_ControlliPath, CostantiApp.XSDEMensLocalLibDir);
            Folder_XSLTLocalEMensPath = Path.Combine(Folder_ControlliPath, CostantiApp.XSLTEMensLocalLibDir);
            // The CarContr folders sit under the application base directory rather than the
            // version folder, so they are shared by every protocol version.
            Folder_CarContrPath = Path.Combine(AppContext.BaseDirectory, CostantiApp.CarContrBaseDirName);
            Folder_CarContrEnpalsPath = Path.Combine(Folder_CarContrPath, CostantiApp.CarContrEnpalsDir);
            Folder_CarContrDMAGPath = Path.Combine(Folder_CarContrPath, CostantiApp.CarContrDMAGDir);

            //Calcola i nomi del file di input di UnieMens e dei due files di indici 
            File_UNIEMENSInputFilePath = Interface.NomeFileInput;
            // Index names embed the protocol version. With base name B, version V and extension E,
            // the index is B_V.E inside Folder_XMLLocalPath; the EMens index follows the same
            // scheme in its own XML folder.
            File_IndexPath = Path.Combine(Folder_XMLLocalPath, $"{CostantiApp.IndexXsdBaseFileName}_{VersioneProtocolloInterfaccia}.{CostantiApp.XMLExtension}");
            File_IndexEMensPath = Path.Combine(Folder_XMLLocalEMensPath, $"{CostantiApp.EMensIndexXsdBaseFileName}_{VersioneProtocolloInterfaccia}.{CostantiApp.XMLExtension}");

            //Calcola i percorsi e nomi dei files di log dei controlli di contribuente, enpals e DMAG
            File_CCLOGPath = Path.Combine(Folder_OutputPath, $"{CostantiApp.CCFileName}_{Path.GetFileNameWithoutExtension(NomeFileLog)}.log");

            // The main and Enpals CarContr files share CostantiApp.CarContrFileName and differ
            // only by folder. The two DMAG workbooks use fixed names in the DMAG folder.
            File_CarContrPath = Path.Combine(Folder_CarContrPath, CostantiApp.CarContrFileName);
            File_CarContrEnpalsPath = Path.Combine(Folder_CarContrEnpalsPath, CostantiApp.CarContrFileName);
            File_CarContrDMAGPath = Path.Combine(Folder_CarContrDMAGPath, "XXXX.xlsx");
            File_CarContrDMAGPathDS = Path.Combine(Folder_CarContrDMAGPath, "XXXXX_PRESTDOMESTICHE.xlsx");

            // The same schema file name is combined twice, once under the XSD folder and once
            // under the XML folder, giving two distinct paths; the EMens pair below does the same.
            File_XSDUniemensIndPath = Path.Combine(Folder_XSDLocalPath, CostantiApp.XSDUniemensIndFile);
            File_XSDUniemensIndOutPath = Path.Combine(Folder_XMLLocalPath, CostantiApp.XSDUniemensIndFile);

            File_XSDUniemensIndEMensPath = Path.Combine(Folder_XSDLocalEMensPath, CostantiApp.XSDEMensIndFile);
            File_XSDUniemensIndOutEMensPath = Path.Combine(Folder_XMLLocalEMensPath, CostantiApp.XSDEMensIndFile);

            File_XSDLocalRicevuta_Path = Path.Combine(Folder_XSDLocalPath, CostantiApp.XSDLocalRicevuta);
            File_XSDLocalRicevutaEMens_Path = Path.Combine(Folder_XSDLocalEMensPath, CostantiApp.XSDLocalRicevutaEMens);

            // UniEMens stylesheets resolve under Folder_XSLTLocalPath and EMens ones under
            // Folder_XSLTLocalEMensPath; each pair below differs only in that folder and constant.
            File_XSLTUniemensCCPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTUniemensCC);
            File_XSLTEmensCCPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTEmensCC);
            File_XSLTUniemensCCEnpalsPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTUniemensCCEnpals);
            File_XSLTUniemensPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTUniemens);
            File_XSLTEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTEMens);
            File_XSLTUniemensCCDMAGPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTUniemensCCDMAG);
            File_XSLTLocalRicevutaPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTLocalRicevuta);
            File_XSLTLocalRicevutaOKPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTLocalRicevutaOK);

            File_XSLTLocalRicevutaOKEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTLocalRicevutaOKEMens);
            File_RicevutaOKWithErrorsPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.RicevutaOKWithErrors);
            File_RicevutaOKWithErrorsEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.RicevutaOKWithErrorsEMens);

            File_XSLTLocalRicevutaEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTLocalRicevutaEMens);
            File_XSLTNormalizzaOKPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTNormalizzaOK);
            File_XSLTNormalizzaOKEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTNormalizzaOKEMens);
            File_XsltTrasformaDMAG = Path.Combine(Folder_XSLTLocalPath, CostantiApp.DMAGEXCEL);
            File_XSLTTCTLPath = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTTCTL);
            File_XSLTTCTLEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTTCTLEMens);
            File_XSLTUniemensOutErrors = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLTUniemensOutErrors);
            File_XSLTEmensOutErrors = Path.Combine(Folder_XSLTLocalEMensPath, CostantiApp.XSLTEmensOutErrors);
            File_XSLTAggiuntaNamespace = Path.Combine(Folder_XSLTLocalPath, CostantiApp.XSLT_AggiuntaNamespace);
            // The EMens namespace stylesheet reuses the same constant name, but it is looked up in
            // the EMens XML folder, not the EMens XSLT folder.
            File_XSLTAggiuntaNamespaceEmens = Path.Combine(Folder_XMLLocalEMensPath, CostantiApp.XSLT_AggiuntaNamespace);
            // The interrogation file and the CSV and XML exports go to the result folder, so they
            // follow SeparaPercorsiOutput, unlike the temp working files.
            File_InterrogazioneCCPath = Path.Combine(Folder_BackupPath, CostantiApp.InterrogazioneCC);

            // Viewer column configurations come from a fixed subpath below
            // DirectoryFinder.ControlliViewerRootPath(), which is called again for each of the
            // three paths.
            File_CCViewerPosContributiva = Path.Combine(DirectoryFinder.ControlliViewerRootPath(), @"CWS.ProdotteListeCC\Config\PosContributivaColumns.csv");
            File_CCViewerPosSportSpett = Path.Combine(DirectoryFinder.ControlliViewerRootPath(), @"CWS.ProdotteListeCC\Config\PosSportivaColumns.csv");
            File_CCViewerPosDMAG = Path.Combine(DirectoryFinder.ControlliViewerRootPath(), @"CWS.ProdotteListeCC\Config\PosDMAGColumns.csv");

            File_CCViewerExportCSVPosContributiva = Path.Combine(Folder_BackupPath, @"exportCSVPosContributiva.csv");
            File_CCViewerExportCSVPosSportSpett = Path.Combine(Folder_BackupPath, @"exportCSVPosSportive.csv");
            File_CCViewerExportCSVPosDMAG = Path.Combine(Folder_BackupPath, @"exportCSVPosDMAG.csv");

            File_CCViewerExportTempFile = Path.Combine(Folder_BackupPath, @"exportTempFile.xml");
            // The load temp file lives in the CarContr folder under the application base, while
            // the export temp file above lives in the result folder.
            File_CCViewerLoadTempFile = Path.Combine(Folder_CarContrPath, @"LoadTempFile.xml");

            //Calcola i percorsi e nomi dei files temporanei di input/output delle chiamate di trasformazione o di validazioni di partenza
            File_RicevutaEMensPath = Path.Combine(Folder_TempPath, CostantiApp.RicevutaEMensProtocollo);
            // When Folder_TempPath is empty, Path.Combine returns just the file name, so these
            // working files become relative paths resolved against the process's current
            // directory. Example: output and result both D:\out give a File_RicevutaPath equal to
            // CostantiApp.RicevutaProtocollo alone.
            File_RicevutaPath = Path.Combine(Folder_TempPath, CostantiApp.RicevutaProtocollo);
            File_CheckControlliEstesiPath = Path.Combine(Folder_TempPath, CostantiApp.CheckControlliEstesi);
            File_TCTLPath = Path.Combine(Folder_TempPath, CostantiApp.TCTL);

            File_FileOKPath = Path.Combine(Folder_TempPath, CostantiApp.FileOKTest);
            File_CCPath = Path.Combine(Folder_TempPath, CostantiApp.CCName);
            File_CCErrorResponsePath = Path.Combine(Folder_TempPath, CostantiApp.CCErrorResponse);

            File_CCEnpalsPath = Path.Combine(Folder_TempPath, CostantiApp.CCEnpalsName);
            File_CCEnpalsErrorResponsePath = Path.Combine(Folder_TempPath, CostantiApp.CCEnpalsErrorResponse);

            // This name is built from a base name and CostantiApp.XMLExtension, unlike its
            // neighbours, which use complete file-name constants.
            File_DMAResponsePath = Path.Combine(Folder_TempPath, $"{CostantiApp.DMAName}.{CostantiApp.XMLExtension}");
            File_DMAErrorResponsePath = Path.Combine(Folder_TempPath, CostantiApp.CCDMAGErrorResponse);

            File_CCDMAGPath = Path.Combine(Folder_TempPath, CostantiApp.CCDMAGName);
            File_CCDMAGErrorResponsePath = Path.Combine(Folder_TempPath, CostantiApp.CCDMAGErrorResponse);

            File_RicevutaOKPath = Path.Combine(Folder_TempPath, CostantiApp.RicevutaOK);
            File_RicevutaOKEMensPath = Path.Combine(Folder_TempPath, CostantiApp.RicevutaOKEMens);

            File_SbinatoreOKPath = Path.Combine(Folder_TempPath, CostantiApp.SbinatoreOK);
            File_SbinatoreConNamespaceOKPath = Path.Combine(Folder_TempPath, CostantiApp.SbinatoreConNamespaceOK);

            File_ValidatedFilePath = Path.Combine(Folder_TempPath, CostantiApp.ValidatedFileName);
            File_ValidatedOutFilePath = Path.Combine(Folder_TempPath, CostantiApp.ValidatedOutFileName);
            // The file to transmit goes to the output folder rather than the temp folder, so it
            // stays in a fixed place whether or not tempFiles is used.
            File_FileToTransmitPath = Path.Combine(Folder_OutputPath, CostantiApp.DefaultFileToTransmit);
        }

        /// <summary>
        /// Writes four transmission names onto Interface from Interface.Id, so Id must be final
        /// before the call. Id ABC gives ABC.ZIP, ABC.XML, ABC_controlli.XML and ABC_controlli.P7M.
        /// A null Id interpolates as empty text, giving .ZIP and so on.
        /// </summary>
        public void SetDependantFileNames()
        {
            //Imposta il nome dei files da trasmettere
            Interface.NomeFileZip = $"{Interface.Id}.ZIP";
            Interface.NomeFileProgXML = $"{Interface.Id}.XML";
            Interface.NomeFileControlliXML = $"{Interface.Id}_controlli.XML";
            Interface.NomeFileFirmatoControlli = $"{Interface.Id}_controlli.P7M";
        }

        /// <summary>
        /// Creates the folder (no effect if it already exists), and sweeps it of leftovers tied to
        /// Interface.Id only when fEmptyFolderIdExists is true. A blank Id empties the whole folder
        /// recursively. Otherwise three passes run in order: entries matching the Id pattern that
        /// are older than 5 days, then every remaining entry matching it, then old entries matching
        /// the zip pattern.
        /// </summary>
        public void EnsureFolder(string folder, bool fEmptyFolderIdExists)
        {
            Directory.CreateDirectory(folder);

            if (fEmptyFolderIdExists)
            {
                string id = Interface.Id;
                if (string.IsNullOrWhiteSpace(id))
                {
                    //Se non è impostato l'id, "pulisce" tutto
                    DirectoryTools.EmptyDirectory(folder, true);
                    return;
                }

                // The pattern is Id with its first three characters replaced by ??, so Id needs at
                // least 3 characters or the range throws ArgumentOutOfRangeException. The zip
                // pattern below keeps only the last eight characters, so it needs at least eight.
                // Example: Id ABCDEFGHIJK gives ??DEFGHIJK.* and DEFGHIJK.zip.
                string empty = $"??{id[3..]}.*";

                //IT0009510010 09 510010.zip
                string zip = id[^8..] + @".zip";

                //Pulizie
                //Pulizia files/dirs con Id di taglio vecchi di più di 5 giorni
                DirectoryTools.TraverseTreeParallelForEachRegEx(folder, empty, (featurePath) =>
                {
                    // Age is local now minus CreationTime in fractional days, and only entries
                    // strictly older than 5 days are removed. Any error on one entry is swallowed,
                    // so the sweep goes on with the rest.
                    try
                    {
                        var obj = new FileInfo(featurePath);
                        var createTime = DateTime.Now.Subtract(obj.CreationTime).TotalDays;
                        if (createTime > 5)
                        {
                            // Only entries whose attributes equal exactly FileAttributes.Directory
                            // take the recursive directory delete; every other entry goes through
                            // FileInfo.Delete.
                            if (obj.Attributes == FileAttributes.Directory)
                                Directory.Delete(obj.FullName, true);
                            else
                                obj.Delete();
                        }
                    }
                    catch { }
                });

                //Pulizia dei files/Directory aventi Id di taglio
                DirectoryTools.TraverseTreeParallelForEachRegEx(folder, empty, (featurePath) =>
                {
                    // This pass removes every entry matching the Id pattern, whatever its age.
                    try
                    {
                        var obj = new FileInfo(featurePath);
                        if (obj.Attributes == FileAttributes.Directory)
                            Directory.Delete(obj.FullName, true);
                        else
                            obj.Delete();
                    }
                    catch
                    {
                        // When an entry cannot be deleted, a second traversal rooted at that entry
                        // tries to delete the matching items inside it, excluding the root itself.
                        // Failures there are also ignored, so an item that stays locked is left in
                        // place.
                        try
                        {
                            //Puo essere bloccato da un precedente processo
                            DirectoryTools.TraverseTreeParallelForEachRegEx(featurePath, empty, (subFeaturePath) =>
                            {
                                if (subFeaturePath != featurePath)
                                {
                                    try
                                    {
                                        var obj = new FileInfo(subFeaturePath);
                                        if (obj.Attributes == FileAttributes.Directory)
                                            Directory.Delete(obj.FullName, true);
                                        else
                                            obj.Delete();
                                    }
                                    catch { return; }
                                }
                            });
                        }
                        catch { }
                    }
                });

                //Pulizia dei files/Directory aventi Id di taglio
                DirectoryTools.TraverseTreeParallelForEachRegEx(folder, zip, (featurePath) =>
                {
                    // Zip pass: only matches older than 5 days are removed, so recent archives
                    // sharing the Id's last eight characters survive.
                    try
                    {
                        var obj = new FileInfo(featurePath);
                        var createTime = DateTime.Now.Subtract(obj.CreationTime).TotalDays;
                        if (createTime > 5)
                        {
                            if (obj.Attributes == FileAttributes.Directory)
                                Directory.Delete(obj.FullName, true);
                            else
                                obj.Delete();
                        }
                    }
                    catch { }
                });
            }
        }
        #endregion

        #region Remote path

        /// <summary>
        /// Filled by ImpostaPercorsi, so they are null until it runs, and they are not part of the
        /// persisted settings.
        /// </summary>
        [XmlIgnore] public string Folder_TempPath { get; set; }
        [XmlIgnore] public string Folder_BackupPath { get; set; }
        [XmlIgnore] public string Folder_OutputPath { get; set; }
        [XmlIgnore] public string Folder_ControlliPath { get; set; }
        [XmlIgnore] public string Folder_ControlliEMensPath { get; set; }
        [XmlIgnore] public string Folder_XMLLocalPath { get; set; }
        [XmlIgnore] public string Folder_XSDLocalPath { get; set; }
        [XmlIgnore] public string Folder_XSLTLocalPath { get; set; }
        [XmlIgnore] public string Folder_XMLLocalEMensPath { get; set; }
        [XmlIgnore] public string Folder_XSDLocalEMensPath { get; set; }
        [XmlIgnore] public string Folder_XSLTLocalEMensPath { get; set; }
        [XmlIgnore] public string Folder_CarContrPath { get; set; }
        [XmlIgnore] public string Folder_CarContrEnpalsPath { get; set; }
        [XmlIgnore] public string Folder_CarContrDMAGPath { get; set; }
        [XmlIgnore] public string File_UNIEMENSInputFilePath { get; set; }
        [XmlIgnore] public string File_IndexPath { get; set; }
        [XmlIgnore] public string File_IndexEMensPath { get; set; }

        [XmlIgnore] public string File_LOGPath { get; set; }
        [XmlIgnore] public string File_CCLOGPath { get; set; }

        [XmlIgnore] public string File_CarContrPath { get; set; }
        [XmlIgnore] public string File_CarContrEnpalsPath { get; set; }
        [XmlIgnore] public string File_CarContrDMAGPath { get; set; }
        [XmlIgnore] public string File_CarContrDMAGPathDS { get; set; }

        [XmlIgnore] public string File_XSDUniemensIndPath { get; set; }
        [XmlIgnore] public string File_XSDUniemensIndOutPath { get; set; }
        [XmlIgnore] public string File_XSDUniemensIndEMensPath { get; set; }
        [XmlIgnore] public string File_XSDUniemensIndOutEMensPath { get; set; }
        [XmlIgnore] public string File_XSDLocalRicevuta_Path { get; set; }
        [XmlIgnore] public string File_XSDLocalRicevutaEMens_Path { get; set; }
        [XmlIgnore] public string File_XSLTUniemensCCPath { get; set; }
        [XmlIgnore] public string File_XSLTEmensCCPath { get; set; }
        [XmlIgnore] public string File_XSLTUniemensCCEnpalsPath { get; set; }
        [XmlIgnore] public string File_XSLTUniemensPath { get; set; }
        [XmlIgnore] public string File_XSLTEMensPath { get; set; }
        [XmlIgnore] public string File_XSLTUniemensCCDMAGPath { get; set; }
        [XmlIgnore] public string File_XSLTLocalRicevutaPath { get; set; }
        [XmlIgnore] public string File_XSLTLocalRicevutaOKPath { get; set; }
        [XmlIgnore] public string File_XSLTLocalRicevutaOKEMensPath { get; set; }
        [XmlIgnore] public string File_RicevutaOKWithErrorsPath { get; set; }
        [XmlIgnore] public string File_RicevutaOKWithErrorsEMensPath { get; set; }
        [XmlIgnore] public string File_XSLTLocalRicevutaEMensPath { get; set; }
        [XmlIgnore] public string File_XSLTNormalizzaOKPath { get; set; }
        [XmlIgnore] public string File_XSLTNormalizzaOKEMensPath { get; set; }
        [XmlIgnore] public string File_XsltTrasformaDMAG { get; set; }

        [XmlIgnore] public string File_XSLTTCTLPath { get; set; }
        [XmlIgnore] public string File_XSLTTCTLEMensPath { get; set; }


        [XmlIgnore] public string File_XSLTUniemensOutErrors { get; set; }
        [XmlIgnore] public string File_XSLTEmensOutErrors { get; set; }
        [XmlIgnore] public string File_XSLTAggiuntaNamespace { get; set; }
        [XmlIgnore] public string File_XSLTAggiuntaNamespaceEmens { get; set; }
        [XmlIgnore] public string File_InterrogazioneCCPath { get; set; }

        [XmlIgnore] public string File_CCViewerPosContributiva { get; set; }
        [XmlIgnore] public string File_CCViewerPosSportSpett { get; set; }
        [XmlIgnore] public string File_CCViewerPosDMAG { get; set; }
        [XmlIgnore] public string File_CCViewerExportCSVPosContributiva { get; set; }
        [XmlIgnore] public string File_CCViewerExportCSVPosSportSpett { get; set; }
        [XmlIgnore] public string File_CCViewerExportCSVPosDMAG { get; set; }
        [XmlIgnore] public string File_CCViewerExportTempFile { get; set; }
        [XmlIgnore] public string File_CCViewerLoadTempFile { get; set; }

        [XmlIgnore] public string File_RicevutaEMensPath { get; set; }
        [XmlIgnore] public string File_RicevutaPath { get; set; }
        [XmlIgnore] public string File_CheckControlliEstesiPath { get; set; }
        [XmlIgnore] public string File_TCTLPath { get; set; }
        [XmlIgnore] public string File_FileOKPath { get; set; }
        [XmlIgnore] public string File_CCPath { get; set; }
        [XmlIgnore] public string File_CCErrorResponsePath { get; set; }
        [XmlIgnore] public string File_CCEnpalsPath { get; set; }
        [XmlIgnore] public string File_CCEnpalsErrorResponsePath { get; set; }
        [XmlIgnore] public string File_DMAResponsePath { get; set; }
        [XmlIgnore] public string File_DMAErrorResponsePath { get; set; }
        [XmlIgnore] public string File_CCDMAGPath { get; set; }
        [XmlIgnore] public string File_CCDMAGErrorResponsePath { get; set; }
        [XmlIgnore] public string File_RicevutaOKPath { get; set; }
        [XmlIgnore] public string File_RicevutaOKEMensPath { get; set; }
        [XmlIgnore] public string File_SbinatoreOKPath { get; set; }
        [XmlIgnore] public string File_SbinatoreConNamespaceOKPath { get; set; }
        [XmlIgnore] public string File_ValidatedFilePath { get; set; }
        [XmlIgnore] public string File_ValidatedOutFilePath { get; set; }
        [XmlIgnore] public string File_FileToTransmitPath { get; set; }
        #endregion

        #region Remote path
        [XmlIgnore]
        public string RemoteFile_IndexPath
        {
            get
            {
                string s = Interface.RemoteFile_IndexPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? Interface.RemoteFile_IndexPath
                    : RemoteFolder_BaseURL + Interface.RemoteFile_IndexPath;
                return s;
            }
            set { Interface.RemoteFile_IndexPath = value; }
        }
        [XmlIgnore]
        public string RemoteFolder_BaseURL
        {
            get
            {
                //C'è dipendenza dal framework e dai parametri di chiamata

                var s = Interface.RemoteFile_Folder_BaseURL.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? Interface.RemoteFile_Folder_BaseURL
                    : DefValues.UrlControlliCorrente(VersioneProtocolloInterfaccia) + Interface.RemoteFile_Folder_BaseURL;
                return s;
            }
            set { Interface.RemoteFile_Folder_BaseURL = value; }
        }

        [XmlIgnore]
        public string RemoteFile_IndexEMensPath
        {
            get
            {
                string s = Interface.RemoteFile_IndexEMensPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? Interface.RemoteFile_IndexEMensPath
                    : RemoteFolder_EMensBaseURL + Interface.RemoteFile_IndexEMensPath;
                return s;
            }
            set { Interface.RemoteFile_IndexEMensPath = value; }
        }
        /// <summary>
        /// EMens counterpart of RemoteFolder_BaseURL, with the same version-based default prefix.
        /// </summary>
        [XmlIgnore]
        public string RemoteFolder_EMensBaseURL
        {
            get
            {
                var s = Interface.RemoteFolder_EMensBaseURL.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? Interface.RemoteFolder_EMensBaseURL
                    : DefValues.UrlControlliCorrente(VersioneProtocolloInterfaccia) + Interface.RemoteFolder_EMensBaseURL;
                return s;
            }
            set { Interface.RemoteFolder_EMensBaseURL = value; }
        }

        /// <summary>
        /// Builds a WebProxy from ProxyRete and installs it as HttpClient.DefaultProxy, a
        /// process-wide static setting rather than state of this object.
        /// </summary>
        public void GestioneProxy()
        {
            if (ProxyRete is null) { return; }

            // The address is composed as Address:Port text, and the Uri constructor throws
            // UriFormatException when that text is not a valid absolute URI.
            var proxy = new WebProxy
            {
                Address = new Uri($"{ProxyRete.Address}:{ProxyRete.Port}"),
                BypassProxyOnLocal = ProxyRete.Bypass == CostantiSINO.S,
                UseDefaultCredentials = ProxyRete.UsaUtenzaCorrente == CostantiSINO.S
            };

            // Explicit credentials are attached only for N. With S the proxy relies on
            // UseDefaultCredentials, meaning the current user's credentials.
            if (ProxyRete.UsaUtenzaCorrente == CostantiSINO.N)
            {
                proxy.Credentials = new NetworkCredential(ProxyRete.Username, ProxyRete.Password, ProxyRete.Dominio);
            }

            HttpClient.DefaultProxy = proxy;
        }

        public void DownloadControlli()
        {
            // Null or empty entries are dropped, so a missing EMens index leaves only the main
            // one.
            var controlli = new[] {
                Interface.RemoteFile_IndexPath, Interface.RemoteFile_IndexEMensPath
            }.Where(s => !(s == "" || s == null));

            foreach (var file in controlli)
            {
                var url = file.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? file : RemoteFolder_BaseURL + file;
            }
        }

        /// <summary>
        /// Removes CarContr working entries older than 3 days (strictly, by creation time) in three
        /// independent passes, each ignoring per-entry errors. It reads the Enpals and DMAG folder
        /// paths, so ImpostaPercorsi must have run first.
        /// </summary>
        public void PulisciCartelleCC()
        {
            // The Enpals pass matches CostantiApp.CC320File followed by any extension.
            DirectoryTools.TraverseTreeParallelForEachRegEx(Folder_CarContrEnpalsPath, $"{CostantiApp.CC320File}.*",
                featurePath =>
                {
                    try
                    {
                        var obj = new FileInfo(featurePath);
                        var createTime = DateTime.Now.Subtract(obj.CreationTime).TotalDays;
                        if (createTime > 3)
                        {
                            if (obj.Attributes == FileAttributes.Directory)
                                Directory.Delete(obj.FullName, true);
                            else
                                obj.Delete();
                        }
                    }
                    catch { }
                });

            // The DMAG patterns take file names stripped of their extension, so every extension of
            // the same base name matches; a name such as a.xlsx gives a.*.
            DirectoryTools.TraverseTreeParallelForEachRegEx(Folder_CarContrDMAGPath, $"{Path.GetFileNameWithoutExtension(CostantiApp.CarContrFileName)}.*",
                featurePath =>
                {
                    try
                    {
                        var obj = new FileInfo(featurePath);
                        var createTime = DateTime.Now.Subtract(obj.CreationTime).TotalDays;
                        if (createTime > 3)
                        {
                            if (obj.Attributes == FileAttributes.Directory)
                                Directory.Delete(obj.FullName, true);
                            else
                                obj.Delete();
                        }
                    }
                    catch { }
                });

            // Same sweep in the DMAG folder for the base name of CostantiApp.CarContrFileNameDS.
            DirectoryTools.TraverseTreeParallelForEachRegEx(Folder_CarContrDMAGPath, $"{Path.GetFileNameWithoutExtension(CostantiApp.CarContrFileNameDS)}.*",
                featurePath =>
                {
                    try
                    {
                        var obj = new FileInfo(featurePath);
                        var createTime = DateTime.Now.Subtract(obj.CreationTime).TotalDays;
                        if (createTime > 3)
                        {
                            if (obj.Attributes == FileAttributes.Directory)
                                Directory.Delete(obj.FullName, true);
                            else
                                obj.Delete();
                        }
                    }
                    catch { }
                });
        }
            #endregion
    }
}
