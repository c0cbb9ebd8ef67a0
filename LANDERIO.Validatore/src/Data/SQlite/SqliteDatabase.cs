/*
 * Gives the program one shared object for its two SQLite databases: the main database and a log
 * database, each held as a single long-lived connection. Configura must be called before anything
 * else, because the connection fields stay null until it runs. The Connection and LogConnection
 * getters reopen their connection only when it is closed or broken, so every command reuses the
 * same connection object. The table methods create, drop or empty tables through a transaction the
 * caller has opened on Connection. The remaining helpers run queries, build typed parameters and
 * read columns with a fallback value when the column is NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using LANDERIO.Validatore.Common;

using Microsoft.Data.Sqlite;

namespace LANDERIO.Validatore.Data.SQlite
{
    /// <summary>
    /// permette l'accesso allo database inpsval.db tramite l'utilizzo di una sqliteConnection.
    /// </summary>
    public sealed class SqliteDatabase
    {
        /// <summary>
        /// oggetto usato per sincronizzare la creazione dell'istanza
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// istanza dell'unico oggetto della classe SqliteDatabase, che tiene la connessione in maniera 'statica'
        /// </summary>
        private static SqliteDatabase instance = null;
        /// <summary>
        /// almazzena la connesisone al fine di non dover riaprire/chiudere la connessione alla pressione di ogni tasto
        /// </summary>
        private SqliteConnection _connection;
        /// <summary>
        /// Second connection, to the log database built from the last two arguments of Configura;
        /// LogConnection opens it lazily, and only ExecuteQueryForLog uses it.
        /// </summary>
        private SqliteConnection _logConnection;


        /// <summary>
        /// Permette di recuperare l'istanza dell'oggetto Singleton
        /// </summary>
        public static SqliteDatabase Instance
        {
            get
            {
                // Every read takes the lock, not just the first one, so threads racing on first
                // access all receive the same object.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        // The constructor does no work, so the new instance has no connections
                        // until Configura is called on it.
                        instance = new SqliteDatabase();
                    }
                    return instance;
                }
            }
        }


        /// <summary>
        /// Permette di recuperare la connessione al database sqlite
        /// </summary> 
        internal SqliteConnection Connection
        {
            // Only the Closed and Broken states trigger Open; Open, Connecting, Executing and
            // Fetching return the object untouched. Before Configura has run, _connection is null
            // and this getter throws NullReferenceException.
            get
            {
                // Se la connessione non risulta aperta o se risulta non funzionante, apre la connessione
                if (_connection.State == ConnectionState.Closed || _connection.State == ConnectionState.Broken)
                    _connection.Open();
                // The same object is returned on every call, so all commands built from it share
                // one connection and see any transaction opened on it.
                return _connection;
            }
        }
        /// <summary>
        /// Permette di recuperare la connessione al database sqlite
        /// </summary> 
        internal SqliteConnection LogConnection
        {
            // Same lazy reopening as Connection, applied to the log database connection.
            get
            {
                // Se la connessione non risulta aperta o se risulta non funzionante, apre la connessione
                if (_logConnection.State == ConnectionState.Closed || _logConnection.State == ConnectionState.Broken)
                    _logConnection.Open();
                return _logConnection;
            }
        }

        /// <summary>
        /// Permette di inizializzare l'oggetto Database
        /// </summary>
        internal SqliteDatabase()
        {

        }

        /// <summary>
        /// Permette di inizializzare la connessione al database in base al percorso indicato
        /// </summary>
        /// <param name="percorsoDatabaseLanderioVal"></param>
        /// <param name="percorsoDatabaseLog"></param>
        /// <param name="nomeDatabaseLog"></param>
        internal void Configura(string percorsoDatabaseLanderioVal, string percorsoDatabaseLog, string nomeDatabaseLog)
        {
            //istanzio la connessione
            // controllo se la cartella esiste altrimenti la ricreo.
            if (!Directory.Exists(percorsoDatabaseLanderioVal))
            {
                // Only the main database folder is created when missing, including any missing
                // parent folders; percorsoDatabaseLog is used exactly as given.
                Directory.CreateDirectory(percorsoDatabaseLanderioVal);
            }
            // The builders turn a plain file path into a correctly formatted connection string, so
            // paths with spaces or special characters need no manual quoting.
            SqliteConnectionStringBuilder connectionStringBuilderLanderio = new SqliteConnectionStringBuilder();
            SqliteConnectionStringBuilder connectionStringBuilderLog = new SqliteConnectionStringBuilder();

            // The main file name is fixed. For example, folder C:\dati becomes C:\dati\Inpsval.db.
            connectionStringBuilderLanderio.DataSource = Path.Combine(percorsoDatabaseLanderioVal, "Inpsval.db");
            // ".db" is appended to the given name. For example, nomeDatabaseLog "eventi" gives
            // eventi.db inside percorsoDatabaseLog.
            connectionStringBuilderLog.DataSource = Path.Combine(percorsoDatabaseLog, nomeDatabaseLog + ".db");
            // Both connections are only constructed here; they are opened later, the first time
            // their getter is read.
            _connection = new SqliteConnection(connectionStringBuilderLanderio.ConnectionString);
            _logConnection = new SqliteConnection(connectionStringBuilderLog.ConnectionString);

        }

        /// <summary>
        /// eliminazione tabella tableflag 
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int PuliziaTabellaFlussiDenunce(SqliteTransaction transaction)
        {
            // The Connection getter opens the connection if needed. The transaction passed in must
            // have been started on this same shared connection.
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Removes every row but keeps the table and its columns.
            command.CommandText = @"DELETE FROM Tableflag";
            // Returns the number of rows deleted, which is 0 when the table was already empty.
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// eliminazione tabella cc 
        /// </summary>
        /// <param name="transaction"></param>
        internal void EliminazioneTabellaCC(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // IF EXISTS makes the drop a no-op when cc is missing. Running this before
            // CreazioneTabellaCC is what gives a fresh schema, because the create uses IF NOT
            // EXISTS.
            command.CommandText = @"DROP TABLE IF EXISTS 'cc'";
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// creazione tabella cc 
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaCC(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // IF NOT EXISTS leaves an existing cc table exactly as it is, even if its columns
            // differ from this list.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'cc' (
                'Id' INTEGER(1) NOT NULL PRIMARY KEY,
                'TipoCC' INTEGER(1),
                'Matricola'	varchar(10),
                'AnnoMese'	varchar(7),
                'CSC'	varchar(5),
                'StringCA'	varchar(255),
                'SedeCompetente'	varchar(4),
                'RaccUL'	varchar(255),
                'CodiceFiscaleAzienda'	varchar(255),
                'DataInizioAttivita'	varchar(20),
                'DataPrelievoCarContrPC'	varchar(20),
                'DataVariazioneStato'	varchar(20),
                'TipoCessazione'	INTEGER(1),
                'PresenzaSospensioni'	varchar(1),
                'PeriodiInterruzione'	varchar(40),
                'UnitaProduttive'	varchar(255)
                    )";

            command.ExecuteNonQuery();
        }

        internal void CreazioneTabelleCCPosPa(SqliteTransaction transaction)
        {
            // Drops and recreates ccpospa in a single call, so each call discards all earlier rows
            // and any older column layout.
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = @"DROP TABLE IF EXISTS 'ccpospa'";
            command.ExecuteNonQuery();

            // The same command object is reused for the second statement and keeps the transaction
            // already assigned to it.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'ccpospa' (
                'Id' INTEGER(1) NOT NULL PRIMARY KEY,
                'CFAzienda' varchar(11),
                'AnnoMeseDenuncia' varchar(7),
                'PRGAzienda' varchar(5),
                'CFAziendaEnteApp' varchar(11),
                'PRGAziendaEnteApp' varchar(5),
                'CFAziendaSedeSrv' varchar(11),
                'PRGAziendaSedeSrv' varchar(5),
                'TipoCC' INTEGER(1),
                'DataSistema'	varchar(19),
                'TipoEnte'	varchar(10),
                'NatGiur'	varchar(10),
                'DescNaturaGiuridica'	varchar(200),
                'Classificazione'	varchar(30),
                'DescClassificazione'	varchar(200),
                'Controlli'	varchar(1100)
                    )";

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// creazione tabella configurazioni
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaConfigurazioni(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Holds the program settings. Columns not supplied on insert take the DEFAULT values
            // declared here.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'configurazioni' 
                    (
                      'Id' INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                      'Indirizzo' varchar(255),
                      'Porta' varchar(10),
                      'Utente' varchar(255),
                      'Dominio' varchar(255),
                      'Endpoint1' varchar(255)  DEFAULT 'https://services.portal.example/Servizi/',
                      'Endpoint2' varchar(255),
                      'Cartella' varchar(255),
                      'CartellaBackupRicevuta' varchar(255),
                      'Logging' varchar(15) DEFAULT 'None',
                      'Paginazione' INTEGER DEFAULT 50,
                      'Retry' INTEGER DEFAULT 3,
                      'UsaProxyDiSistema' BIT DEFAULT 0,
                      'UsaProxy' BIT DEFAULT 0,
                      'UsaAutenticazione' BIT DEFAULT 0
                    )";

            // The seed row is inserted only when the create statement returns a value above -1.
            if (command.ExecuteNonQuery() > -1)
            {
                // The seed row gets Id 1 and is inserted only when the table has no rows, so
                // repeated calls never add a second row. Its other columns take their defaults:
                // for example Logging 'None', Paginazione 50, Retry 3, and 0 for the three BIT
                // flags.
                command.CommandText = @"INSERT INTO configurazioni (Id) SELECT 1 WHERE NOT EXISTS (SELECT * FROM configurazioni)";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// creazione tabella errori
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaErrori(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // AUTOINCREMENT assigns Id itself, so inserts into errori can leave Id out.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'errori' (
                'Id'INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                'TipoDenuncia'	INTEGER (1),
                'Gravita'	varchar(20),
                'CFAzienda' varchar(255),
                'AnnoMeseDenuncia' varchar(12),
                'CFLavoratore' varchar(255),
                'Matricola' varchar(10),
                'Qualifica' varchar (255),
                'TipoContribuzione' varchar (255),
                'CIDA' varchar(255),
                'CIDASomministrata' varchar(255),
                'TipoManodopera' varchar(255),
                'CodErrore' varchar(510),
                'Forzato' BIT
                    )";

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// creazione tabella FLUSSI DENUNCE
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaFlussiDenunce(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Tableflag has no key column, so nothing prevents several rows.
            // PuliziaTabellaFlussiDenunce empties it.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'Tableflag' ( 
                 'Emens' BIT, 
                 'UniEMensPosContributiva'	BIT, 
                 'UniEMensListaPosPA'	BIT, 
                 'UniEMensPosSportSpet'	BIT, 
                 'UniEMensPosAgri'	BIT
                    )";

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// creazione tabella log
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaLogs(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // The log table is created through Connection, so it lives in the main database, not
            // in the database reached by LogConnection.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'log' (
                'DateTime'	varchar(20),
                'LogLevel' INTEGER(1),
                'CallerModule' varchar(255),
                'CallerMethodName' varchar(255),
                'CallerMethodParams' varchar(255),
                'Msg' varchar(255), 
                'IdFlusso' varchar(36), 
                'Id'INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT
                    )";

            command.ExecuteNonQuery();

            // pulisco i log di un anno fa
            command.CommandText = "DELETE FROM log where ( datetime(DateTime) < datetime('now','+1 hours','-1 years'))";
            // Runs in the same transaction as the create, so the table creation and the cleanup
            // commit or roll back together.
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// creazione tabella validazione
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaValidazione(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // The DateTime column is declared datetime, unlike the varchar DateTime column in the
            // log table.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'validazione' (
                'AnnoMeseDenuncia'	varchar(20),
                'CFAzienda' varchar(15),
                'Matricola' varchar(255),
                'CFLavoratore' varchar(255),
                'CFCollaboratore' varchar(255),
                'riga' varchar (7),
                'pos' varchar (7),
                'Msg' varchar(510), 
                'Id'INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                'DateTime' datetime
                    )";

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// creazione tabella tabellaposagri
        /// </summary>
        /// <param name="transaction"></param>
        internal void CreazioneTabellaPosAgri(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // posagri has no key column, so rows are not checked for duplicates.
            // PuliziaTabellaPosAgri empties it.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'posagri' (
                'CIDA'	varchar(255),
                'AnnoMeseDenuncia'	varchar(255),
                'CodiceFiscaleAziendaDich'	varchar(255),
                'TipoRichiesta'	varchar(255),
                'CIDAPadre'	varchar(255),
                'CodiceIstatAzienda'	varchar(255),
                'CodiceProgressivoAzienda'	varchar(255),
                'TipoDitta1'	varchar(255),
                'TipoDitta2'	varchar(255),
                'Cognome'	varchar(255),
                'Nome'	varchar(255),
                'AziendaSomministratrice'	varchar(255),
                'ListaCIDACod'	varchar(255),
                'ListaCodAg'	varchar(255),
                'DenominazioneUrbanistica'	varchar(255),
                'Indirizzo'	varchar(255),
                'Civico'	varchar(255),
                'Edificio'	varchar(255),
                'Frazione'	varchar(255),
                'CodiceIstatResidenza'	varchar(255),
                'ProvinciaResidenza'	varchar(255),
                'CAPResidenza' varchar(255),
                'ComuneResidenza' varchar(255),
                'CodiceFiscaleAziendaSomm' varchar(255),
                'CodiceProgressivoAziendaSomm' varchar(255),
                'TipoDitta1Somm' varchar(255),
                'TipoDitta2Somm' varchar(255),
                'Esito' varchar(255)
                    )";

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// pulisce la tabella cc
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int PuliziaTabellaCC(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Empties cc but keeps its schema. Use EliminazioneTabellaCC and CreazioneTabellaCC
            // when the columns must be rebuilt.
            command.CommandText = @"DELETE FROM cc";
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// pulizia tabella cc pos pa
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int PuliziaTabellaCCPosPa(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Deletes every ccpospa row within the caller's transaction and returns how many were
            // removed.
            command.CommandText = @"DELETE FROM ccpospa";
            return command.ExecuteNonQuery();
        }
        /// <summary>
        /// pulisce la tabella posagri
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int PuliziaTabellaPosAgri(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Deletes every posagri row within the caller's transaction and returns how many were
            // removed.
            command.CommandText = @"DELETE FROM posagri";
            return command.ExecuteNonQuery();
        }
        /// <summary>
        /// Unlike CreazioneTabelleCCPosPa, there is no drop first, so an existing possportspet
        /// table keeps its rows and columns.
        /// </summary>
        internal void CreazioneTabellaCCPosSportSpet(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'possportspet' (
                'CodiceCategoria'	varchar(255),
                'Periodo'	varchar(255),
                'CodiceGruppo'	varchar(255),
                'Denominazione'	varchar(255),             
                'NumeroAttivita' varchar(255)
                    )";

            command.ExecuteNonQuery();
        }

        internal int PuliziaTabellaCCPosSportSpet(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Deletes every possportspet row within the caller's transaction and returns how many
            // were removed.
            command.CommandText = @"DELETE FROM possportspet";
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// pulisce la tabella errori
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int PuliziaTabellaErrori(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Deletes every errori row. AUTOINCREMENT keeps its counter, so new ids continue after
            // the highest one ever used.
            command.CommandText = @"DELETE FROM errori";
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// pulisce la tabella validazione
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int PuliziaTabellaValidazione(SqliteTransaction transaction)
        {
            SqliteCommand command = Connection.CreateCommand();
            command.Transaction = transaction;
            // Deletes every validazione row within the caller's transaction and returns how many
            // were removed.
            command.CommandText = @"DELETE FROM validazione";
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// recupera il prossimo id di una data tabella
        /// </summary>
        /// <param name="table">nome della tabella</param>
        /// <returns></returns>
        internal int GetNextId(string table)
        {
            SqliteCommand command = Connection.CreateCommand();
            // The table name is wrapped in double quotes with any embedded quote doubled, so it is
            // read as one identifier; a null name becomes an empty identifier. IFNULL covers the
            // empty table. For example, MAX(ID) 41 gives 42, and an empty table gives 1.
            command.CommandText = @"SELECT IFNULL(MAX (ID) + 1, 1) FROM """ + (table ?? string.Empty).Replace("\"", "\"\"") + @"""";
            // No transaction is attached, and the id is only computed, not reserved.
            return int.Parse(command.ExecuteScalar().ToString());
        }

        /// <summary>
        /// Permette di effettuare una selezione di record all'interno dell'archivio
        /// </summary>
        /// <param name="query">Query SQL</param>
        /// <returns></returns>
        internal SqliteDataReader ExecuteQuery(string query)
        {
            // Passing null means no parameters are added.
            return ExecuteQuery(query, null);
        }

        internal SqliteDataReader ExecuteQuery(string query, List<SqliteParameter> sqlParameter)
        {
            // No transaction is set on this command. Microsoft.Data.Sqlite refuses to execute a
            // command without its Transaction set while the shared connection has a transaction
            // open.
            SqliteCommand command = Connection.CreateCommand();

            command.Connection = Connection;
            command.CommandText = query;
            // The null check and the empty-list check both skip AddRange, so either form means no
            // parameters.
            if (sqlParameter != null && sqlParameter.Count > 0)
            {
                command.Parameters.AddRange(sqlParameter);
            }
            // The reader is returned open and the caller must dispose it. The shared connection
            // itself stays open afterwards.
            return command.ExecuteReader();
        }

        internal SqliteDataReader ExecuteQueryForLog(string query, List<SqliteParameter> sqlParameter)
        {
            // Same as ExecuteQuery, but runs against the log database connection.
            SqliteCommand command = LogConnection.CreateCommand();

            command.Connection = LogConnection;
            command.CommandText = query;
            if (sqlParameter != null && sqlParameter.Count > 0)
            {
                command.Parameters.AddRange(sqlParameter);
            }
            return command.ExecuteReader();
        }

        /// <summary>
        /// eseguo una query di update o delete
        /// </summary>
        /// <param name="query"></param>
        /// <param name="sqlParameter"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        internal int ExecuteOperationQuery(string query, List<SqliteParameter> sqlParameter, SqliteTransaction transaction)
        {
            // Stays -1 only when a unique-constraint error is swallowed below; otherwise it holds
            // ExecuteNonQuery's count.
            int righeModificate = -1;
            SqliteCommand command = new SqliteCommand();
            try
            {
                command.Connection = Connection;
                // With a null transaction the statement runs on its own, outside any caller
                // transaction.
                if (transaction != null)
                {
                    command.Transaction = transaction;
                }
                command.CommandText = query;
                // There is no null check here, unlike ExecuteQuery, so callers pass a list,
                // possibly empty.
                command.Parameters.AddRange(sqlParameter);
                righeModificate = command.ExecuteNonQuery();
            }
            catch (SqliteException sqlex)
            {
                // Every SqliteException is written to the console before it is classified.
                Console.Write("Error - Connection.executeInsertQuery - Query: " + query + " \nException: \n" + sqlex.StackTrace);
                // Classification relies on the text of the message. A unique violation is logged
                // as a warning and the method returns -1. Any other SqliteException is rethrown
                // with `throw;`, which keeps its stack trace.
                if (sqlex.Message.Contains("UNIQUE constraint failed"))
                    Root.Logger.ScriviLogWarning("Chiave duplicata", sqlex);
                else throw;
            }
            return righeModificate;
        }

        /// <summary>
        /// Permette di creare un oggetto SqliteParameter
        /// </summary>
        /// <param name="name">nome del parametro</param>
        /// <param name="type">tipo del dato</param>
        /// <param name="value">valore del parametro</param>
        /// <returns></returns>
        internal SqliteParameter CreateParameter(string name, SqliteType type, object value)
        {
            // The SqliteType is fixed in the constructor, and the switch then converts the value
            // to the matching .NET type.
            SqliteParameter param = new SqliteParameter(name, type);
            switch (type)
            {
                //caso int
                case SqliteType.Integer:
                    // Convert.ToInt32 turns null into 0, rounds fractions to the nearest even
                    // number (2.5 gives 2, 3.5 gives 4), and throws on values outside the Int32
                    // range.
                    param.Value = Convert.ToInt32(value);
                    break;
                case SqliteType.Real:
                    param.Value = Convert.ToDouble(value);
                    break;
                //caso testo
                case SqliteType.Text:
                    // Convert.ToString turns null into an empty string, so a Text parameter never
                    // carries DBNull.
                    param.Value = Convert.ToString(value);
                    break;
                default:
                    // Blob and any other type pass the value through unchanged, null included.
                    param.Value = value;
                    break;
            }
            return param;

        }
        /// <summary>
        /// restituisce il valore se i dati sono validi, altrimenti restituisce una stringa vuota 
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public string GetStringOrEmpty(SqliteDataReader reader, int columnIndex)
        {
            // IsDBNull is checked first because GetString throws on a NULL column.
            if (!reader.IsDBNull(columnIndex))
                return reader.GetString(columnIndex);
            else return string.Empty;
        }
        /// <summary>
        /// restituisce il valore se i dati sono validi, altrimenti restituisce 0 
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public int GetInt32OrEmpty(SqliteDataReader reader, int columnIndex)
        {
            // NULL maps to 0, so a stored 0 and a missing value cannot be told apart.
            if (!reader.IsDBNull(columnIndex))
                return reader.GetInt32(columnIndex);
            else return 0;
        }

        /// <summary>
        /// restituisce il valore se i dati sono validi, altrimenti restituisce false 
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public bool GetBoolOrEmpty(SqliteDataReader reader, int columnIndex)
        {
            // NULL maps to false. A stored 0 is also read as false.
            if (!reader.IsDBNull(columnIndex))
                return reader.GetBoolean(columnIndex);
            else return false;
        }

        /// <summary>
        /// utility per recuoer il valore e convertirlo in formato granerico 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <param name="fieldName"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public T GetFieldValue<T>(SqliteDataReader reader, string fieldName, T defaultvalue = default(T))
        {
            try
            {
                // The column is looked up by name. An unknown name throws, and the catch block
                // below logs it and returns defaultvalue.
                object value = reader[fieldName];
                // The cast unboxes the raw value. Microsoft.Data.Sqlite returns INTEGER as Int64,
                // REAL as Double and TEXT as String, so for example GetFieldValue<int> on an
                // INTEGER column fails the cast and falls back to defaultvalue.
                return value == DBNull.Value || value == null ? defaultvalue : (T)value;
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown, so the caller sees only defaultvalue.
                Root.Logger.ScriviLogErrore("Impossibile recuperare il dato $" + fieldName + " in archivio", ex);
            }
            return defaultvalue;
        }
    }
}
