/*
 * Declares the file-system operations the data layer relies on: making sure a folder exists,
 * copying or downloading folders, writing a named resource to a file, saving a receipt, and moving
 * zip data between files, streams and folders.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Data.FileSystem
{
    internal interface IDataFileSystem
    {
        void AssicuraEsistenzaCartella(string path);
        void CopiaCartella(string sourceDirName, string destDirName, bool copySubDirs);
        void ScaricaCartelle(string urlControlli, string destDirName);
        Boolean CopiaRisorsaSuFile(string nomeRisorsa, string percorsoCompletoFile);
        Boolean SalvataggioRicevuta(string inputUniEmPath, string inputCartellaDestinazione);
        void ZipFile(string sourceFilePath, string outFilePath, string password);
        /// <summary>
        /// Works in memory: it packs a list of StreamFile entries and returns the archive as a
        /// MemoryStream, whereas ZipFile goes file to file with a password.
        /// </summary>
        MemoryStream Zip(List<StreamFile> sourceStreams);
        List<string> UnzipStream(string outFolderPath, Stream sourceStream);
        void UnzipControlli(string sourceFilePath, string outFolderPath);
    }
}
