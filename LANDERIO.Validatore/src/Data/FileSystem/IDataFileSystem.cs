using System.Collections.Generic;
using System.IO;

namespace LANDERIO.Validatore.Data.FileSystem
{
    /// <summary>
    /// This file-system service covers folder handling, downloading the rule packages, saving
    /// receipts, and zipping and unzipping archives.
    /// </summary>
    internal interface IDataFileSystem
    {

        /// <summary>
        /// Assicura che la cartella indicata esista
        /// </summary>
        /// <param name="path">
        /// Percorso completo della cartella
        /// </param>
        void AssicuraEsistenzaCartella(string path);

        /// <summary>
        /// Copia una directory e tutte le sue sotto-directory e file in un&apos;altra.
        /// </summary>
        /// <param name="sourceDirName">
        /// Percorso completo della directory di origine
        /// </param>
        /// <param name="destDirName">
        /// Percorso completo della directory di destinazione
        /// </param>
        /// <param name="copySubDirs">
        /// Flag booleano che permette di copiare le sotto-directory
        /// </param>
        void CopiaCartella(string sourceDirName, string destDirName, bool copySubDirs);

        /// <summary>
        /// Copia una directory e tutte le sue sotto-directory e file in un&apos;altra.
        /// </summary>
        /// <param name="urlControlli">
        /// Percorso completo della directory di origine
        /// </param>
        /// <param name="destDirName">
        /// Percorso completo della directory di destinazione
        /// </param>
        void ScaricaCartelle(string urlControlli, string destDirName);

        /// <summary>
        /// <para>Copia la risorsa dall&apos;assembly corrente al percorso specificato </para>
        /// </summary>
        /// <param name="nomeRisorsa"></param>
        /// <param name="percorsoCompletoFile"></param>
        /// <returns></returns>
        bool CopiaRisorsaSuFile(string nomeRisorsa, string percorsoCompletoFile);



        /// <summary>
        /// Salva all'interno della posizione specificata i file: XML modificata (rimozione spazi e trattini) e, solo per UniEmens, XML di quadratura
        /// </summary>
        /// <param name="inputUniEmPath"></param>
        /// <param name="inputCartellaDestinazione"></param>
        /// <returns></returns>
        bool SalvataggioRicevuta(string inputUniEmPath, string inputCartellaDestinazione);

        /// <summary>
        /// Zippa il file indicato nel percorso di destinazione con almeno l&apos;uso della chiave specificata
        /// </summary>
        /// <param name="sourceFilePath">Percorso del file da zippare</param>
        /// <param name="outFilePath">Percorso del file zippato in uscita</param>
        /// <param name="password">Password crittografia Aes</param>
        void ZipFile(string sourceFilePath, string outFilePath, string password);

        /// <summary>
        /// Zippa gli stream indicati e ritorna l&apos;archivio in memoria
        /// </summary>
        /// <param name="sourceStreams"></param>
        /// <returns></returns>
        MemoryStream Zip(List<StreamFile> sourceStreams);

        /// <summary>
        /// Estrae il file zip controlli cripatato e ritorna i file estratti
        /// </summary>
        /// <param name="outFolderPath">Percorso cartella estrazione archivio</param>
        /// <param name="sourceStream">Stream sorgente</param>
        /// <returns></returns>
        List<string> UnzipStream(string outFolderPath, Stream sourceStream);

        /// <summary>
        /// Estrae il file zip controlli cripatato nella cartella di estrazione
        /// </summary>
        /// <param name="sourceFilePath">Percorso del file sorgente</param>
        /// <param name="outFolderPath">Percorso cartella estrazione archivio</param>
        void UnzipControlli(string sourceFilePath, string outFolderPath);
    }
}
