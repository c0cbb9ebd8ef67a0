/*
 * Lists the program's exit and status codes, each with an Italian Description text. Codes are
 * grouped by hundreds: 1xx is worker progress and success, 2xx is parameters and the interface
 * file, 3xx is the work folder, 4xx is software version and update, and 5xx is retrieval of
 * controls. Some texts contain {0} and {1} placeholders, which must be filled with a string format
 * call before the text is used.
 */
using System.ComponentModel;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic;

namespace LANDERIO.ValidatoreAuto.Worker;

public enum ProgramExitCodes
{ 

  /// <summary>
  /// 100 is the full-success code. 101 reports completion with possible errors or warnings and
  /// expects the output file path as {0}.
  /// </summary>
  [Description("Elaborazioni completate correttamente")]
  WORKER_Elaboration_OK = 100,
  [Description("Una o pi� elaborazioni possono contenere errori o avvisi. Consultare il log  nel file di output {0}.")]
  WORKER_Elaboration_OK_WithAlerts = 101,

  /// <summary>
  /// Codes 102 to 105 name working phases rather than outcomes: parameter check, start from the XML
  /// interface, start from the command line, and running.
  /// </summary>
  [Description("Controllo parametri")]
  WORKER_ParametersCheck = 102,

  [Description("Avvio tramite file interfaccia XML")]
  WORKER_PreparingInterfaceFlow = 103,
  [Description("Avvio tramite parametri a riga di comando")]
  WORKER_PreparingFlatFlow = 104,
  [Description("In esecuzione")]
  WORKER_InFlow = 105,

  [Description("Parametri su riga di comando errati o assenti.")]
  ENV_NoParameters = 200,
  [Description("Errati parametri su riga di comando. Vedere il dettaglio sopra riportato")]
  ENV_WrongParameters = 201,
  [Description("Non � stato possibile preparare il lavoro.")]
  ENV_PreparingFlow_Exception = 202,
  [Description("Il parametro indicante il percorso del file XML di interfaccia non � nel formato corretto.")]
  ENV_XMLInterface_NotWellFormat = 203,
  [Description("Impossibile creare il percorso di output del file XML di interfaccia.")]
  ENV_XMLInterface_UnableToCreateOutputFolder = 204,
  /// <summary>
  /// Format placeholders {0} and {1} fill the details.
  /// </summary>
  [Description("File di interfaccia non valido ({0}) {1}Consultare il File di log")]
  EMV_XMLInterface_NotValid = 205,
  /// <summary>
  /// Takes the log file path as {0} and further detail as {1}.
  /// </summary>
  [Description("Impossibile salvare gli errori di validazione interfaccia nel file di log \"{0}\"{1}")]
  EMV_XMLInterface_UnableToSaveValidation = 206,
  [Description("Si � verificato un errore durante la validazione del file XML di interfaccia, impossibile proseguire l'elaborazione.")]
  ENV_XMLInterface_UnableToValidate = 207,
  /// <summary>
  /// Shares its text with 207, so only the numeric value tells the two codes apart.
  /// </summary>
  [Description("Si � verificato un errore durante la validazione del file XML di interfaccia, impossibile proseguire l'elaborazione.")]
  ENV_XMLInterface_UnableToInitialize = 208,
  /// <summary>
  /// Expects the version read from the control file as {0} and the current version as {1}.
  /// </summary>
  [Description("La versione software specificata nel file XML di controllo ({0}) differisce da quella corrente ({1})")]
  ENV_XMLInterfaceVersionMismatch = 209,

  /// <summary>
  /// These are work folder failures. Codes 300, 301, 304 and 305 take the folder path as {0}, and
  /// 301 refers to the path set in PercorsoFileTemporanei.
  /// </summary>
  [Description("Il percorso di lavoro ({0}) non � risultato valido, o non � accessibile dal programma.")]
  ENV_WorkFolder_UnableToCreateDefault = 300,
  [Description("Il percorso specificato nel nodo <PercorsoFileTemporanei> ({0}) non � risultato valido, o non � accessibile dal programma.")]
  ENV_WorkFolder_UnableToCreateCustom = 301,
  [Description("Non � stato possibile creare la cartella per il percorso di lavoro. Verificare quanto eventualmente specificato nel nodo <PercorsoFileTemporanei>.")]
  ENV_WorkFolder_CreateException = 302,
  [Description("Il percorso di lavoro specificato non � risultato valido, o non � accessibile dal programma.")]
  ENV_WorkFolder_Invalid = 303,
  [Description("Il percorso di lavoro ({0}) non � sufficientemente accessibile dal programma(impossibile ottenere i permessi di scrittura).")]
  ENV_WorkFolder_PermissionDenied = 304,
  [Description("Non � stato possibile predisporre le cartelle all'iterno del percorso di lavoro ({0}). Verificare quanto eventualmente specificato nel nodo <PercorsoFileTemporanei>.")]
  ENV_WorkFolder_UnableToPrepareAny = 305,
  [Description("Non � stato possibile predisporre l'ambiente di lavoro.")]
  ENV_WorkFolder_UnableToPrepare = 306,

  /// <summary>
  /// These are version check and update failures, running from the check through download and
  /// install to an out-of-date installed version.
  /// </summary>
  [Description("Non � stato possibile verificare la versione del software.")]
  ENV_Distro_UnableToCheck = 400,
  [Description("Errore nel download della versione aggiornata del software.")]
  ENV_Distro_DownloadError = 401,
  [Description("Errore nell'installazione della versione aggiornata del software.")]
  ENV_Distro_UnableToInstall = 402,
  [Description("La versione del software non risulta aggiornata.")]
  ENV_Distro_OutOfDate = 403,

  /// <summary>
  /// These cover failure to download the controls from the server or to extract them into the work
  /// folder.
  /// </summary>
  [Description("Non � stato possibile scaricare i \"Controlli\" dal server LANDERIO di riferimento.")]
  ENV_Controls_UnableToDownload = 500,
  [Description("Non � stato possibile estrarre i \"Controlli\" nel percorso di lavoro.")]
  ENV_Controls_UnableToExtract = 501

}
