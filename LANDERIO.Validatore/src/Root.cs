/*
 * Holds process-wide, static access to the logger and to the data-access objects the validator
 * uses. Configura must run first: it stores the logger, sets up the SQLite database through
 * SqliteDatabase.Instance, and builds each data object from it. Until then, every property returns
 * null. Close shuts both database connections and sets every data object back to null.
 */
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Data.FileSystem;
using LANDERIO.Validatore.Data.Http;
using LANDERIO.Validatore.Data.SQlite;
using LANDERIO.Validatore.Data.SQLite;

namespace LANDERIO.Validatore;

public class Root
{
    /// <summary>
    /// Stays null until Configura assigns it. Close does not reset it, so Logger keeps returning
    /// the same logger after Close.
    /// </summary>
    static ILogger _logger = null;
    static IDataLog _logData = null;
    static IDataApplicazione _applicazioneData = null;
    static IDataAmbiente _ambienteData = null;
    static IDataErroriControlli _erroriControlliData = null;
    /// <summary>
    /// Backs the CryptoData property.
    /// </summary>
    static IDataCrypto _cryptoControlliData = null;
    /// <summary>
    /// Backs the CaratteristicheContributiveData property.
    /// </summary>
    static IDataCaratteristicheContributive _caratteristicheContributive = null;
    static IDataRisorseInternetHttp _risorseInternetHttpData = null;
    static IDataTrasformazione _trasformazioneData = null;
    static IDataFileSystem _fileSystemData = null;

    /// <summary>
    /// Getter-only, so callers cannot replace the shared instance; only Configura sets it.
    /// </summary>
    internal static ILogger Logger
    {
        get
        {
            return _logger;
        }
    }

    internal static IDataLog LogData
    {
        get
        {
            return _logData;
        }
    }

    internal static IDataApplicazione ApplicazioneData
    {
        get
        {
            return _applicazioneData;
        }
    }

    internal static IDataAmbiente AmbienteData
    {
        get
        {
            return _ambienteData;
        }
    }

    internal static IDataErroriControlli ErroriControlliData
    {
        get
        {
            return _erroriControlliData;
        }
    }

    internal static IDataCaratteristicheContributive CaratteristicheContributiveData
    {
        get
        {
            return _caratteristicheContributive;
        }
    }

    internal static IDataRisorseInternetHttp RisorseInternetHttpData
    {
        get
        {
            return _risorseInternetHttpData;
        }
    }

    internal static IDataTrasformazione TrasformazioneData
    {
        get
        {
            return _trasformazioneData;
        }
    }

    internal static LANDERIO.Validatore.Data.FileSystem.IDataFileSystem FileSystemData
    {
        get
        {
            return _fileSystemData;
        }
    }

    internal static IDataCrypto CryptoData
    {
        get
        {
            return _cryptoControlliData;
        }
    }

    /// <summary>
    /// Inizializza l'oggetto Root per l'utilizzo
    /// </summary>
    public static void Configura(ILogger logger, string percorsoDatabaseLanderioVal, string percorsoDatabaseLog, string nomeDatabaseLog)
    {
        //inizializza il logger 
        _logger = logger;

        //inizializza il database sqlite
        SqliteDatabase db = SqliteDatabase.Instance;
        // Receives the main database path and the log database's path and name before any data
        // object is built from db.
        SqliteDatabase.Instance.Configura(percorsoDatabaseLanderioVal, percorsoDatabaseLog, nomeDatabaseLog);

        //inizializza il DataLog
        _logData = new Data.SQLite.DataLog(db);
        // Each data object gets the same db, so all of them share its connections, and Close shuts
        // those connections for all of them at once.
        _applicazioneData = new Data.SQLite.DataApplicazione(db);
        _ambienteData = new Data.SQLite.DataAmbiente(db);
        _erroriControlliData = new Data.SQLite.DataErroriControlli(db);
        _caratteristicheContributive = new Data.SQLite.DataCaratteristicheContributive(db);
        _risorseInternetHttpData = new DataRisorseInternetHttp(db);
        _trasformazioneData = new DataTrasformazione(db);
        // The only data object built without db, and Close still sets it to null.
        _fileSystemData = new LANDERIO.Validatore.Data.FileSystem.DataFileSystem();
        // Comes from the Data.SQlite namespace rather than Data.SQLite, which is why both using
        // directives are needed.
        _cryptoControlliData = new Data.SQlite.DataCrypto(db);
    }

    /// <summary>
    /// Close della connessione database
    /// </summary>
    public static void Close()
    {
        // Closes the log connection first, then the main connection. The data objects are only
        // nulled afterwards, so Configura has to be called again before they can be used.
        SqliteDatabase.Instance.LogConnection.Close();
        SqliteDatabase.Instance.Connection.Close();
        _logData = null;
        _applicazioneData = null;
        _ambienteData = null;
        _erroriControlliData = null;
        _caratteristicheContributive = null;
        _risorseInternetHttpData = null;
        _trasformazioneData = null;
        _fileSystemData = null;
        _cryptoControlliData = null;
    }

}
