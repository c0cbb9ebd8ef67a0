/*
 * Holds the run settings read from the interface XML and turns them into every working folder,
 * file and remote address the validation uses. After the settings are loaded, ImpostaPercorsi
 * builds the folder tree under PercorsoFileTemporanei (creating, checking and emptying folders
 * through EnsureFolder) and fills the fixed paths; SetDependantFileNames must then run once
 * File_UNIEMENSInputFilePath is known, since its names come from that input and from
 * Folder_TempPath. GestioneProxy sets the process-wide default proxy, and DownloadControlli
 * fetches the two control indexes into the folders ImpostaPercorsi created. RecordCCDMAG is a
 * separate XML-mapped record with string fields only.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// An empty Namespace makes DataContractSerializer write these members without an XML
    /// namespace; only properties marked DataMember are part of the contract, so the computed paths
    /// and index references below stay out of it.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "")]
    public class Ambiente
    {
        /// <summary>
        /// Riferimento all'intero blocco di input
        /// </summary>
        [XmlIgnore]
        public UniEMensIndivAutoInterface Interface { get; set; }

        /// <summary>
        /// The DataMember properties below are the settings carried by the interface XML;
        /// ImpostaPercorsi, GestioneProxy and the download methods only read them, except that
        /// GestioneProxy writes a default back into ProxyRete.Protocollo.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public RitorniProgramma RitornoProgramma { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string VersioneProtocolloInterfaccia { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string PercorsoFileTemporanei { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string PercorsoOutput { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string PercorsoFilesEsito { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string PercorsoFileLog { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string NomeFileLog { get; set; }
        [System.Runtime.Serialization.DataMember]
        public CostantiSINO AbilitaForzaturaAutomatica { get; set; }
        [System.Runtime.Serialization.DataMember]
        public CostantiSINO SeparaPercorsiOutput { get; set; }
        [System.Runtime.Serialization.DataMember]
        public ProxyRete ProxyRete { get; set; }
        [System.Runtime.Serialization.DataMember]
        public CostantiSINO EchoMessaggiSuConsole { get; set; }
        [System.Runtime.Serialization.DataMember]
        public CostantiSINO MessaggiVerbosi { get; set; }

        /// <summary>
        /// Riferimenti ai file di INDEX
        /// </summary>
        [XmlIgnore]
        public Index UniEmensIndex { get; set; }
        [XmlIgnore]
        public Index EMensIndex { get; set; }


        /// <summary>
        /// Sets defaults only when the object is built through this constructor: XmlSerializer
        /// calls it, but DataContractSerializer creates objects without running constructors, so a
        /// contract-deserialized instance gets none of these values.
        /// </summary>
        public Ambiente()
        {
            // ProxyRete starts as a non-null object in Nessuno mode, so GestioneProxy clears the
            // default proxy unless the settings choose another mode.
            ProxyRete = new ProxyRete();
            ProxyRete.Modalita = ModalitaProxy.Nessuno;

            // Inizializzazione dei riferimenti alle informazioni di indice con il nuovo oggetto di contenimento
            UniEmensIndex = new Index();
            // Each Index keeps a back-reference to this Ambiente; the download methods replace
            // both indexes and reset this link, so any new Index assigned to these properties also
            // needs its Ambiente set.
            UniEmensIndex.Ambiente = this;
            EMensIndex = new Index();
            EMensIndex.Ambiente = this;
            EchoMessaggiSuConsole = CostantiSINO.NO;
            MessaggiVerbosi = CostantiSINO.NO;

        }

        /// <summary>
        /// Verifica che la directory passata come parametro sia accessibile in scrittura.
        /// </summary>
        public static bool IsDirectoryWritable(string dirPath)
        {
            // Writability is tested by really creating a file: a random name avoids clashing with
            // existing files, a buffer size of 1 keeps it minimal, and DeleteOnClose removes it
            // when the using block disposes the stream, so a successful check leaves nothing
            // behind.
            try
            {
                using (FileStream fs = File.Create(Path.Combine(
                    dirPath,
                    Path.GetRandomFileName()),
                    1,
                    FileOptions.DeleteOnClose)) { }
                // Any exception while creating the probe file (denied access, missing folder,
                // invalid or null path) ends in the catch and yields false instead of propagating.
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Imposta tutti i percorsi de parametri di funzionamento impostati nell'XML di interfaccia sui parametri dell'ambiente
        /// </summary>
        public void ImpostaPercorsi()
        {
            // Every path is built with Path.Combine from PercorsoFileTemporanei, so that setting
            // must be filled first; with a null value Path.Combine throws ArgumentNullException
            // before any folder is touched. Example: with "D:\\work" the temp folder becomes
            // "D:\\work\\Temp" and the XSD folder "D:\\work\\Controlli\\XSD".
            Folder_TempPath = Path.Combine(PercorsoFileTemporanei, "Temp");
            Folder_BackupPath = Path.Combine(PercorsoFileTemporanei, "Backup");
            Folder_OutputPath = Path.Combine(PercorsoFileTemporanei, "Output");
            Folder_ControlliPath = Path.Combine(PercorsoFileTemporanei, "Controlli");
            Folder_ControlliEMensPath = Path.Combine(PercorsoFileTemporanei, "ControlliEMens");
            // The XML, XSD and XSLT folders hang under the Controlli folders, which are the local
            // roots that DownloadAll later fills from the matching remote base URLs.
            Folder_XMLLocalPath = Path.Combine(Folder_ControlliPath, "XML");
            Folder_XSDLocalPath = Path.Combine(Folder_ControlliPath, "XSD");
            Folder_XSLTLocalPath = Path.Combine(Folder_ControlliPath, "XSLT");
            Folder_XMLLocalEMensPath = Path.Combine(Folder_ControlliEMensPath, "XML");
            Folder_XSDLocalEMensPath = Path.Combine(Folder_ControlliEMensPath, "XSD");
            Folder_XSLTLocalEMensPath = Path.Combine(Folder_ControlliEMensPath, "XSLT");
            // The three CarContr folders only get their paths here; they are not passed to
            // EnsureFolder, so this method neither creates nor checks them.
            Folder_CarContrPath = Path.Combine(PercorsoFileTemporanei, "CarContr");
            Folder_CarContrEnpalsPath = Path.Combine(PercorsoFileTemporanei, "CarContr_Enpals");
            Folder_CarContrDMAGPath = Path.Combine(PercorsoFileTemporanei, "CarContr_DMAG");

            // Order matters: each parent folder is ensured before its children, so Controlli
            // exists before XML, XSD and XSLT are created in it. Passing true empties Temp, Output
            // and the control folders of any leftovers from a previous run, which also forces the
            // control files to be downloaded again.
            EnsureFolder(Folder_TempPath, true);
            // Backup is the only ensured folder passed false, so existing files in it survive each
            // call to ImpostaPercorsi.
            EnsureFolder(Folder_BackupPath, false);
            EnsureFolder(Folder_OutputPath, true);
            EnsureFolder(Folder_ControlliPath, true);
            EnsureFolder(Folder_XMLLocalPath, true);
            EnsureFolder(Folder_XSDLocalPath, true);
            EnsureFolder(Folder_XSLTLocalPath, true);

            // Clearing ControlliEMens first also removes its XML, XSD and XSLT subfolders; the
            // three following calls then find them missing and recreate them empty.
            EnsureFolder(Folder_ControlliEMensPath, true);
            EnsureFolder(Folder_XMLLocalEMensPath, true);
            EnsureFolder(Folder_XSDLocalEMensPath, true);
            EnsureFolder(Folder_XSLTLocalEMensPath, true);

            // Each index file sits at the root of its Controlli folder; DownloadControlliUniemens
            // and DownloadControlliEmens save the downloaded index here and then restore it from
            // this path.
            File_IndexPath = Path.Combine(Folder_ControlliPath, "Index.xml");
            File_IndexEMensPath = Path.Combine(Folder_ControlliEMensPath, "Index.xml");
            File_LOGPath = Path.Combine(Folder_TempPath, "LogVal.xml");
            File_CCLOGPath = Path.Combine(Folder_TempPath, "CCLog.xml");
            File_CarContrPath = Path.Combine(Folder_CarContrPath, "CarContr.xml");
            File_CarContrEnpalsPath = Path.Combine(Folder_CarContrEnpalsPath, "CarContr_Enpals.xml");
            File_CarContrDMAGPath = Path.Combine(Folder_CarContrDMAGPath, "CarContr_DMAG.xml");
            File_CarContrDMAGPathDS = Path.Combine(Folder_CarContrDMAGPath, "CarContr_DMAG_DS.xml");

            // Schema and stylesheet paths only name files inside the local XSD and XSLT folders;
            // nothing here checks that the files exist, which is left to the download of the
            // controls.
            File_XSDUniemensIndPath = Path.Combine(Folder_XSDLocalPath, "UNIEMensind.xsd");
            File_XSDUniemensIndOutPath = Path.Combine(Folder_XSDLocalPath, "UniemensOUT.xsd");
            // File_XSDUniemensIndEMensPath and File_XSDUniemensIndOutEMensPath resolve to the same
            // EMens.xsd file in the EMens XSD folder.
            File_XSDUniemensIndEMensPath = Path.Combine(Folder_XSDLocalEMensPath, "EMens.xsd");
            File_XSDUniemensIndOutEMensPath = Path.Combine(Folder_XSDLocalEMensPath, "EMens.xsd");
            File_XSDLocalRicevuta_Path = Path.Combine(Folder_XSDLocalPath, "UniemensEnvelope.xsd");
            File_XSDLocalRicevutaEMens_Path = Path.Combine(Folder_XSDLocalEMensPath, "EMensEnvelope.xsd");
            File_XSLTUniemensCCPath = Path.Combine(Folder_XSLTLocalPath, "UNIEMens_CC.xslt");
            File_XSLTEmensCCPath = Path.Combine(Folder_XSLTLocalEMensPath, "EMensCC.xslt");
            File_XSLTUniemensCCEnpalsPath = Path.Combine(Folder_XSLTLocalPath, "UNIEMens_CC_Enpals.xslt");
            File_XSLTUniemensPath = Path.Combine(Folder_XSLTLocalPath, "UNIEMens.xslt");
            File_XSLTEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, "EMens.xslt");
            File_XSLTUniemensCCDMAGPath = Path.Combine(Folder_XSLTLocalPath, "UNIEMens_CC_DMAG.xslt");
            File_XSLTLocalRicevutaPath = Path.Combine(Folder_XSLTLocalPath, "UniemensEnvelope.xslt");
            File_XSLTLocalRicevutaOKPath = Path.Combine(Folder_XSLTLocalPath, "replace.xslt");
            File_XSLTLocalRicevutaOKEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, "replace.xslt");
            File_XSLTLocalRicevutaEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, "EMensEnvelope.xslt");
            File_XSLTNormalizzaOKPath = Path.Combine(Folder_XSLTLocalPath, "NormalizzaUniemensIndividuale.xslt");
            File_XSLTNormalizzaOKEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, "NormalizzaEMens.xslt");
            File_XsltTrasformaDMAG = Path.Combine(Folder_XSLTLocalPath, "CIDAInput.xslt");
            File_XSLTTCTLPath = Path.Combine(Folder_XSLTLocalPath, "UNIEMens_TCTL.xslt");
            File_XSLTTCTLEMensPath = Path.Combine(Folder_XSLTLocalEMensPath, "EMens_TCTL.xslt");
            File_XSLTUniemensOutErrors = Path.Combine(Folder_XSLTLocalPath, "UniemensOutErrors.xslt");
            File_XSLTEmensOutErrors = Path.Combine(Folder_XSLTLocalEMensPath, "EmensOutErrors.xslt");

            File_XSLTAggiuntaNamespace = Path.Combine(Folder_XSLTLocalPath, "AggiuntaNamespace.xslt");
            File_XSLTAggiuntaNamespaceEmens = Path.Combine(Folder_XSLTLocalEMensPath, "AggiuntaNamespaceEmens.xslt");

            File_InterrogazioneCCPath = Path.Combine(Folder_XMLLocalPath, "flags.xml");

            File_CCViewerPosContributiva = Path.Combine(Folder_XSLTLocalPath, "CCViewerPosContributiva.xslt");
            File_CCViewerPosSportSpett = Path.Combine(Folder_XSLTLocalPath, "CCViewerPosSportSpett.xslt");
            File_CCViewerPosDMAG = Path.Combine(Folder_XSLTLocalPath, "CCViewerPosDMAG.xslt");
            File_CCViewerExportCSVPosContributiva = Path.Combine(Folder_XSLTLocalPath, "CCViewerExportCSVPosContributiva.xslt");
            File_CCViewerExportCSVPosSportSpett = Path.Combine(Folder_XSLTLocalPath, "CCViewerExportCSVPosSportSpett.xslt");
            File_CCViewerExportCSVPosDMAG = Path.Combine(Folder_XSLTLocalPath, "CCViewerExportCSVPosDMAG.xslt");
            // The two viewer temp files live in Temp, so they are removed whenever Temp is emptied
            // by a later call.
            File_CCViewerExportTempFile = Path.Combine(Folder_TempPath, "CCViewerExportTemp.csv");
            File_CCViewerLoadTempFile = Path.Combine(Folder_TempPath, "CCViewerLoadTemp.html");

            // Each remote index URL is paired with a base URL of the same control set: the index
            // is fetched from the first, and DownloadAll receives the second together with the
            // matching local Controlli folder.
            RemoteFile_IndexPath = "https://servizi.example/Servizi/UniEmensIndiv/Controlli/XML/index.xml";
            RemoteFolder_BaseURL = "https://servizi.example/Servizi/UniEmensIndiv/Controlli/";
            RemoteFile_IndexEMensPath = "https://servizi.example/Servizi/UniEmensIndiv/ControlliEMens/XML/index.xml";
            RemoteFolder_EMensBaseURL = "https://servizi.example/Servizi/UniEmensIndiv/ControlliEMens/";

        }

        /// <summary>
        /// Needs Folder_TempPath from ImpostaPercorsi and the current File_UNIEMENSInputFilePath;
        /// calling it again after the input changes rebuilds every name. Example: input
        /// "C:\\in\\denuncia.xml" gives the bare name "denuncia" and File_FileOKPath
        /// "&lt;Temp&gt;\\denuncia_OK.xml". If the input path is null, the bare name is null and
        /// String.Format yields names such as "_OK.xml".
        /// </summary>
        public void SetDependantFileNames()
        {
            // Nomi dpendenti da quello del file di input
            string sBareFileName = Path.GetFileNameWithoutExtension(File_UNIEMENSInputFilePath);
            // Every derived file goes into Folder_TempPath, so two inputs with the same name
            // without extension map to the same set of files.
            File_FileOKPath = Path.Combine(Folder_TempPath, String.Format("{0}_OK.xml", sBareFileName));
            File_CCPath = Path.Combine(Folder_TempPath, String.Format("{0}_CC.xml", sBareFileName));
            File_CCErrorResponsePath = Path.Combine(Folder_TempPath, String.Format("{0}_CC_Error.xml", sBareFileName));
            File_CCEnpalsPath = Path.Combine(Folder_TempPath, String.Format("{0}_CC_Enpals.xml", sBareFileName));
            File_CCEnpalsErrorResponsePath = Path.Combine(Folder_TempPath, String.Format("{0}_CC_Enpals_Error.xml", sBareFileName));
            File_DMAResponsePath = Path.Combine(Folder_TempPath, String.Format("{0}_DMA.xml", sBareFileName));
            File_DMAErrorResponsePath = Path.Combine(Folder_TempPath, String.Format("{0}_DMA_Error.xml", sBareFileName));
            File_CCDMAGPath = Path.Combine(Folder_TempPath, String.Format("{0}_CC_DMAG.xml", sBareFileName));
            File_CCDMAGErrorResponsePath = Path.Combine(Folder_TempPath, String.Format("{0}_CC_DMAG_Error.xml", sBareFileName));
            File_TCTLPath = Path.Combine(Folder_TempPath, String.Format("{0}_UNIEMensTCTL.xml", sBareFileName));
            File_RicevutaPath = Path.Combine(Folder_TempPath, String.Format("{0}_Ricevuta.xml", sBareFileName));
            File_RicevutaEMensPath = Path.Combine(Folder_TempPath, String.Format("{0}_Emens_Ricevuta.xml", sBareFileName));
            // File_RicevutaOKPath is assigned here and again two lines below with the same value.
            File_RicevutaOKPath = Path.Combine(Folder_TempPath, String.Format("{0}_Ricevuta_OK.xml", sBareFileName));
            File_RicevutaOKEMensPath = Path.Combine(Folder_TempPath, String.Format("{0}_Emens_Ricevuta_OK.xml", sBareFileName));
            File_RicevutaOKPath = Path.Combine(Folder_TempPath, String.Format("{0}_Ricevuta_OK.xml", sBareFileName));
            File_RicevutaOKWithErrorsPath = Path.Combine(Folder_TempPath, String.Format("{0}_RicevutaWithErrors_OK.xml", sBareFileName));
            File_SbinatoreOKPath = Path.Combine(Folder_TempPath, String.Format("{0}_Sbinatore_OK.xml", sBareFileName));
            // File_RicevutaOKWithErrorsEMensPath, File_CheckControlliEstesiPath and the Validated
            // and FileToTransmit paths are not set by this method.
            File_SbinatoreConNamespaceOKPath = Path.Combine(Folder_TempPath, String.Format("{0}_SbinatoreConNamespace_OK.xml", sBareFileName));

        }

        /// <summary>
        /// Verifica la presenza della cartella specificata, se non è presente la crea.
        /// Se la cartella esiste e fEmptyFolderIfExists è true svuota il contenuto (sia cartelle che files)
        /// </summary>
        /// <param name="folder"></param>
        public void EnsureFolder(string folder, bool fEmptyFolderIfExists)
        {
            // Verifica esistenza cartella
            if (!Directory.Exists(folder))
            {
                // Prova a crearla
                Directory.CreateDirectory(folder);
                // Se la directory esiste ora, verifica che sia accessibile in scrittura
                if (Directory.Exists(folder))
                {
                    // A folder that has just been created is empty, so no clearing is done on this
                    // branch whatever the flag says; only its writability is checked.
                    if (!IsDirectoryWritable(folder))
                        throw new UnauthorizedAccessException(
                            String.Format("L'accesso alla cartella {0} è negato.", folder)
                        );
                }
                else
                {
                    // Reached only if CreateDirectory returned without error but the folder still
                    // does not show up.
                    throw new IOException(
                        String.Format("Non è stato possibile creare la cartella {0}", folder)
                );
                }
            }
            else
            {
                // Verifica che sia accessibile in scrittura
                if (!IsDirectoryWritable(folder))
                    throw new UnauthorizedAccessException(
                        String.Format("L'accesso alla cartella {0} è negato.", folder)
                    );
                else
                {
                    // Emptying happens only after the writability probe passed, so a read-only
                    // folder fails with UnauthorizedAccessException instead of a partial deletion.
                    if (fEmptyFolderIfExists)
                        ClearFolder(folder);
                }


            }
        }

        /// <summary>
        /// Deletes files first and then each subfolder recursively, leaving the folder itself in
        /// place.
        /// </summary>
        private void ClearFolder(string folder)
        {
            try
            {
                // If a deletion fails part way, the items already removed stay deleted; the
                // original exception is kept as the inner exception of the IOException.
                foreach (string sFile in Directory.GetFiles(folder))
                    File.Delete(sFile);
                // Directory.Delete with true removes subfolders with all their content.
                foreach (string sSubfolder in Directory.GetDirectories(folder))
                    Directory.Delete(sSubfolder, true);
            }
            catch (Exception ex)
            {
                // Wrapping with the folder name lets the caller of EnsureFolder tell which folder
                // could not be emptied.
                throw new IOException(
                    String.Format("Si è verificato un errore durante lo svuotamento della cartella {0}", folder),
                    ex
                );
            }
        }

        #region Percorsi calcolati di cartelle, file e URL

        /// <summary>
        /// The computed paths below are marked XmlIgnore and carry no DataMember, so neither
        /// serializer writes them; they are rebuilt by ImpostaPercorsi and SetDependantFileNames on
        /// each run.
        /// </summary>
        [XmlIgnore]
        public string Folder_TempPath { get; set; }
        [XmlIgnore]
        public string Folder_BackupPath { get; set; }
        [XmlIgnore]
        public string Folder_OutputPath { get; set; }
        [XmlIgnore]
        public string Folder_ControlliPath { get; set; }
        [XmlIgnore]
        public string Folder_ControlliEMensPath { get; set; }
        [XmlIgnore]
        public string Folder_XMLLocalPath { get; set; }
        [XmlIgnore]
        public string Folder_XSDLocalPath { get; set; }
        [XmlIgnore]
        public string Folder_XSLTLocalPath { get; set; }
        [XmlIgnore]
        public string Folder_XMLLocalEMensPath { get; set; }
        [XmlIgnore]
        public string Folder_XSDLocalEMensPath { get; set; }
        [XmlIgnore]
        public string Folder_XSLTLocalEMensPath { get; set; }
        [XmlIgnore]
        public string Folder_CarContrPath { get; set; }
        [XmlIgnore]
        public string Folder_CarContrEnpalsPath { get; set; }
        [XmlIgnore]
        public string Folder_CarContrDMAGPath { get; set; }

        // File
        [XmlIgnore]
        public string File_UNIEMENSInputFilePath { get; set; }
        [XmlIgnore]
        public string File_IndexPath { get; set; }
        [XmlIgnore]
        public string File_IndexEMensPath { get; set; }
        [XmlIgnore]
        public string File_LOGPath { get; set; }
        [XmlIgnore]
        public string File_CCLOGPath { get; set; }
        [XmlIgnore]
        public string File_CarContrPath { get; set; }
        [XmlIgnore]
        public string File_CarContrEnpalsPath { get; set; }
        [XmlIgnore]
        public string File_CarContrDMAGPath { get; set; }
        [XmlIgnore]
        public string File_CarContrDMAGPathDS { get; set; }
        [XmlIgnore]
        public string File_XSDUniemensIndPath { get; set; }
        [XmlIgnore]
        public string File_XSDUniemensIndOutPath { get; set; }

        [XmlIgnore]
        public string File_XSDUniemensIndEMensPath { get; set; }
        [XmlIgnore]
        public string File_XSDUniemensIndOutEMensPath { get; set; }
        [XmlIgnore]
        public string File_XSDLocalRicevuta_Path { get; set; }
        [XmlIgnore]
        public string File_XSDLocalRicevutaEMens_Path { get; set; }
        [XmlIgnore]
        public string File_XSLTUniemensCCPath { get; set; }
        [XmlIgnore]
        public string File_XSLTEmensCCPath { get; set; }
        [XmlIgnore]
        public string File_XSLTUniemensCCEnpalsPath { get; set; }
        [XmlIgnore]
        public string File_XSLTUniemensPath { get; set; }
        [XmlIgnore]
        public string File_XSLTEMensPath { get; set; }
        [XmlIgnore]
        public string File_XSLTUniemensCCDMAGPath { get; set; }
        [XmlIgnore]
        public string File_XSLTLocalRicevutaPath { get; set; }
        [XmlIgnore]
        public string File_XSLTLocalRicevutaOKPath { get; set; }
        [XmlIgnore]
        public string File_XSLTLocalRicevutaOKEMensPath { get; set; }
        [XmlIgnore]
        public string File_RicevutaOKWithErrorsPath { get; set; }
        [XmlIgnore]
        public string File_RicevutaOKWithErrorsEMensPath { get; set; }
        [XmlIgnore]
        public string File_XSLTLocalRicevutaEMensPath { get; set; }
        [XmlIgnore]
        public string File_XSLTNormalizzaOKPath { get; set; }
        [XmlIgnore]
        public string File_XSLTNormalizzaOKEMensPath { get; set; }
        [XmlIgnore]
        public string File_XsltTrasformaDMAG { get; set; }
        [XmlIgnore]
        public string File_XSLTTCTLPath { get; set; }
        [XmlIgnore]
        public string File_XSLTTCTLEMensPath { get; set; }
        [XmlIgnore]
        public string File_XSLTUniemensOutErrors { get; set; }
        [XmlIgnore]
        public string File_XSLTEmensOutErrors { get; set; }
        [XmlIgnore]
        public string File_XSLTAggiuntaNamespace { get; set; }
        [XmlIgnore]
        public string File_XSLTAggiuntaNamespaceEmens { get; set; }
        [XmlIgnore]
        public string File_InterrogazioneCCPath { get; set; }
        [XmlIgnore]
        public string File_CCViewerPosContributiva { get; set; }
        [XmlIgnore]
        public string File_CCViewerPosSportSpett { get; set; }
        [XmlIgnore]
        public string File_CCViewerPosDMAG { get; set; }
        [XmlIgnore]
        public string File_CCViewerExportCSVPosContributiva { get; set; }
        [XmlIgnore]
        public string File_CCViewerExportCSVPosSportSpett { get; set; }
        [XmlIgnore]
        public string File_CCViewerExportCSVPosDMAG { get; set; }
        [XmlIgnore]
        public string File_CCViewerExportTempFile { get; set; }
        [XmlIgnore]
        public string File_CCViewerLoadTempFile { get; set; }

        // da SetDependantFileNames()
        [XmlIgnore]
        public string File_RicevutaEMensPath { get; set; }
        [XmlIgnore]
        public string File_RicevutaPath { get; set; }
        [XmlIgnore]
        public string File_CheckControlliEstesiPath { get; set; }
        [XmlIgnore]
        public string File_TCTLPath { get; set; }
        [XmlIgnore]
        public string File_FileOKPath { get; set; }
        [XmlIgnore]
        public string File_CCPath { get; set; }
        [XmlIgnore]
        public string File_CCErrorResponsePath { get; set; }
        [XmlIgnore]
        public string File_CCEnpalsPath { get; set; }
        [XmlIgnore]
        public string File_CCEnpalsErrorResponsePath { get; set; }
        [XmlIgnore]
        public string File_DMAResponsePath { get; set; }
        [XmlIgnore]
        public string File_DMAErrorResponsePath { get; set; }
        [XmlIgnore]
        public string File_CCDMAGPath { get; set; }
        [XmlIgnore]
        public string File_CCDMAGErrorResponsePath { get; set; }
        [XmlIgnore]
        public string File_RicevutaOKPath { get; set; }
        [XmlIgnore]
        public string File_RicevutaOKEMensPath { get; set; }
        [XmlIgnore]
        public string File_SbinatoreOKPath { get; set; }
        [XmlIgnore]
        public string File_SbinatoreConNamespaceOKPath { get; set; }

        /// <summary>
        /// These three paths are not set by any method here and stay null until assigned from
        /// outside.
        /// </summary>
        [XmlIgnore]
        public string File_ValidatedFilePath { get; set; }
        [XmlIgnore]
        public string File_ValidatedOutFilePath { get; set; }
        [XmlIgnore]
        public string File_FileToTransmitPath { get; set; }

        // URL Remoti
        [XmlIgnore]
        public string RemoteFile_IndexPath { get; set; }
        [XmlIgnore]
        public string RemoteFolder_BaseURL { get; set; }
        [XmlIgnore]
        public string RemoteFile_IndexEMensPath { get; set; }
        [XmlIgnore]
        public string RemoteFolder_EMensBaseURL { get; set; }

        #endregion

        /// <summary>
        /// Gestisce la configurazione del proxy secondo quanto specificato nei parametri di funzionamento della procedura.
        /// </summary>
        public void GestioneProxy()
        {
            // Se non c'è un oggetto ProxyRete impostato (non dovrebbe accadere) 
            if (ProxyRete == null)
            {
                // nessun proxy
                WebRequest.DefaultWebProxy = null;
                return;
            }

            // The choice changes WebRequest.DefaultWebProxy for the whole process, so later
            // WebRequest-based calls in any part of the program pick up this setting. A Modalita
            // value outside the three cases leaves the current default proxy untouched.
            switch (ProxyRete.Modalita)
            {
                // Nessun proxy
                case ModalitaProxy.Nessuno:
                    // Null removes any default proxy, so requests go straight to their
                    // destination.
                    WebRequest.DefaultWebProxy = null;
                    break;
                // Proxy personalizzato
                case ModalitaProxy.Personalizzato:
                    // The credentials are built from Utente and Password as given; Dominio is set
                    // only when filled, so an empty domain stays the NetworkCredential default.
                    NetworkCredential oCredenziali = new NetworkCredential(ProxyRete.Utente, ProxyRete.Password);
                    if (!String.IsNullOrEmpty(ProxyRete.Dominio))
                        oCredenziali.Domain = ProxyRete.Dominio;
                    // An empty protocol is written back to ProxyRete as "http", so the settings
                    // object itself changes after this call.
                    if (String.IsNullOrEmpty(ProxyRete.Protocollo))
                        ProxyRete.Protocollo = "http";   // di default
                    
                    // Verifica plausibilità numero di porta
                    if (ProxyRete.NumeroPorta <= 0 || ProxyRete.NumeroPorta > 65535)
                        throw new ArgumentOutOfRangeException("NumeroPorta", 
                            ProxyRete.NumeroPorta, 
                            "Il valore del nodo <NumeroPorta> non è valido (l'intervallo accettato è 1-65535)");

                    WebRequest.DefaultWebProxy = new WebProxy(
                        new Uri(String.Format("{0}://{1}:{2}",
                            ProxyRete.Protocollo,
                            ProxyRete.NomeServer,
                            ProxyRete.NumeroPorta)
                        ),
                        true,
                        null,
                        oCredenziali
                    );
                    break;
                // Proxy di sistema
                case ModalitaProxy.Sistema:
                    // Uses the proxy configured for the system instead of values from the
                    // settings.
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                    break;
            }
        }

        /// <summary>
        /// Scarica in locale i controlli specifici sia UniEMens che EMens
        /// </summary>
        public void DownloadControlli()
        {
            // UniEMens controls are fetched first; if that step throws, the EMens download is not
            // attempted. Both need ImpostaPercorsi to have run so the local folders and index
            // paths exist.
            DownloadControlliUniemens();
            DownloadControlliEmens();
        }

        /// <summary>
        /// Scarica in locale i controlli specifici di UniEMens
        /// </summary>
        private void DownloadControlliUniemens()
        {
            // Scarica il file degli indici dei controlli in ambiente di produzione e utilizzando la connessione attualmente configurata
            System.Xml.XmlDocument xIndex = new System.Xml.XmlDocument();
            // XmlDocument.Load fetches and parses the remote index, and Save writes it to the
            // local index file; a failed download or a reply that is not well-formed XML surfaces
            // as one IOException naming the remote address, with the cause as inner exception.
            try
            {
                xIndex.Load(RemoteFile_IndexPath);
                xIndex.Save(File_IndexPath); // salva in locale
            }
            catch (Exception ex)
            {
                throw new IOException(
                    String.Format("Si è verificato un errore durante il download del file indice per i Controlli UniEMens ({0})", RemoteFile_IndexPath),
                    ex);
            }
            // Se il file non è stato effettivamente creato errore
            if (!File.Exists(File_IndexPath))
                throw new IOException(
                    String.Format(
                        "Il download del file indice per i Controlli UniEMens ({0}) non è andato a buon fine, il file locale ({1}) non è stato trovato",
                        RemoteFile_IndexPath,
                        File_IndexPath
                    )
                );



            // Carica l'indice dei file di controllo dal file locale
            try
            {
                // Restore builds a new Index from the saved file, replacing the one made in the
                // constructor, so the back-reference to this Ambiente has to be set again right
                // after.
                UniEmensIndex = Index.Restore(File_IndexPath);
                UniEmensIndex.Ambiente = this;
            }
            catch
            {
                // The catch blocks here and below rethrow unchanged, so exceptions from Restore
                // and DownloadAll reach the caller as they are, without the IOException wrapping
                // used for the index download.
                throw;
            }

            // Esegue il download di tutti i file mancanti o non aggiornati
            try
            {
                // DownloadAll receives the remote base URL and the local Controlli root; the
                // remote and local trees are meant to match, which is why the index URL and base
                // URL are kept paired.
                UniEmensIndex.DownloadAll(RemoteFolder_BaseURL, Folder_ControlliPath);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Scarica in locale i controlli specifici di EMens
        /// </summary>
        private void DownloadControlliEmens()
        {
            // Scarica il file degli indici dei controlli in ambiente di produzione e utilizzando la connessione attualmente configurata
            System.Xml.XmlDocument xIndex = new System.Xml.XmlDocument();
            // Same steps as DownloadControlliUniemens, applied to the EMens index URL, local index
            // file and ControlliEMens folder.
            try
            {
                xIndex.Load(RemoteFile_IndexEMensPath);
                xIndex.Save(File_IndexEMensPath); // salva in locale
            }
            catch (Exception ex)
            {
                throw new IOException(
                    String.Format("Si è verificato un errore durante il download del file indice per i Controlli EMens ({0})", RemoteFile_IndexEMensPath),
                    ex);
            }
            // Se il file non è stato effettivamente creato errore
            if (!File.Exists(File_IndexEMensPath))
                throw new IOException(
                    String.Format(
                        "Il download del file indice per i Controlli EMens ({0}) non è andato a buon fine, il file locale ({1}) non è stato trovato",
                        RemoteFile_IndexEMensPath,
                        File_IndexEMensPath
                    )
                );



            // Carica l'indice dei file di controllo dal file locale
            try
            {
                // The restored index replaces EMensIndex and gets its back-reference reset, as for
                // the UniEMens index.
                EMensIndex = Index.Restore(File_IndexEMensPath);
                EMensIndex.Ambiente = this;
            }
            catch
            {
                throw;
            }

            // Esegue il download di tutti i file mancanti o non aggiornati
            try
            {
                // Uses the EMens base URL and ControlliEMens folder, keeping this control set
                // separate from the UniEMens one.
                EMensIndex.DownloadAll(RemoteFolder_EMensBaseURL, Folder_ControlliEMensPath);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Removes the three cached contribution-characteristic files so a run cannot reuse data
        /// from a previous one; missing files are skipped by the Exists checks.
        /// File_CarContrDMAGPathDS is not among the files deleted here.
        /// </summary>
        public void PulisciCartelleCC()
        {
            try
            {
                if (File.Exists(File_CarContrPath))
                    File.Delete(File_CarContrPath);
                if (File.Exists(File_CarContrEnpalsPath))
                    File.Delete(File_CarContrEnpalsPath);
                if (File.Exists(File_CarContrDMAGPath))
                    File.Delete(File_CarContrDMAGPath);
            }
            catch (Exception e)
            {
                // The cause is turned into text by ExceptionDumper and placed in the message; no
                // inner exception is attached to this IOException.
                throw new IOException(
                    String.Format("Si è verificato un errore durante il tentativo di cancellazione preventiva di uno dei file di cache per le Caratteristiche Contributive. L'elaborazione non può proseguire. Dettagli dell'errore: {0}", ExceptionDumper.DumpException(e))
                );
            }
        }
    }

    /// <summary>
    /// Maps one result record to an XML element named PosDMAGCC for XmlSerializer; each property
    /// below maps to a child element with the same name, and every value is kept as a string, so no
    /// format checking happens during deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "PosDMAGCC")]
    public class RecordCCDMAG
    {
        [XmlElement("CIDA")]
        public string CIDA { get; set; }

        [System.Xml.Serialization.XmlElement("AnnoMeseDenuncia")]
        public string AnnoMeseDenuncia { get; set; }

        [System.Xml.Serialization.XmlElement("CodiceISTATAzienda")]
        public string CodiceISTATAzienda { get; set; }

        [System.Xml.Serialization.XmlElement("CodiceProgressivoAzienda")]
        public string CodiceProgressivoAzienda { get; set; }

        [System.Xml.Serialization.XmlElement("TipoDitta1")]
        public string TipoDitta1 { get; set; }

        [System.Xml.Serialization.XmlElement("TipoDitta2")]
        public string TipoDitta2 { get; set; }

        [System.Xml.Serialization.XmlElement("CodiceFiscale")]
        public string CodiceFiscale { get; set; }

        [System.Xml.Serialization.XmlElement("Esito")]
        public string Esito { get; set; }

        [System.Xml.Serialization.XmlElement("MotivoErrore")]
        public string MotivoErrore { get; set; }


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public RecordCCDMAG() { }
    }
}
