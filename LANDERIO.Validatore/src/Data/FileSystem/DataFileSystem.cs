/*
 * Local file system operations behind IDataFileSystem. These cover folder creation and recursive
 * copy, copying an embedded resource to disk, copying a receipt, and zip work through SharpZipLib.
 * The zip work writes one file with optional AES encryption, builds an in-memory archive from
 * several streams, and extracts an archive stream to a folder. Every member is an explicit
 * interface implementation, so calls between them go through a cast to IDataFileSystem. Only the
 * resource and receipt copies catch exceptions, log them through Root.Logger and return false; the
 * other members let exceptions reach the caller.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace LANDERIO.Validatore.Data.FileSystem
{
    /// <summary>
    /// Folders, embedded resources, receipts and zip archives on the local file system.
    /// </summary>
    internal class DataFileSystem : IDataFileSystem
    {
        /// <summary>
        /// Directory.CreateDirectory also creates missing parent folders, and it does nothing when
        /// the folder already exists.
        /// </summary>
        void IDataFileSystem.AssicuraEsistenzaCartella(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Copies the files of the source folder and, when copySubDirs is set, each subfolder
        /// depth-first. Existing destination files are overwritten. A missing source folder makes
        /// GetFiles throw DirectoryNotFoundException, which is not caught here.
        /// </summary>
        void IDataFileSystem.CopiaCartella(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            Directory.CreateDirectory(destDirName);
            foreach (FileInfo file in dir.GetFiles())
            {
                file.CopyTo(Path.Combine(destDirName, file.Name), true);
            }
            if (copySubDirs)
            {
                // The recursive call passes true, so everything below the first level is always
                // copied, whatever the caller asked for the subfolders of subfolders.
                foreach (DirectoryInfo subdir in dir.GetDirectories())
                {
                    ((IDataFileSystem)this).CopiaCartella(subdir.FullName, Path.Combine(destDirName, subdir.Name), true);
                }
            }
        }

        /// <summary>
        /// urlControlli is treated as a folder path and copied in full, subfolders included.
        /// </summary>
        void IDataFileSystem.ScaricaCartelle(string urlControlli, string destDirName)
        {
            ((IDataFileSystem)this).CopiaCartella(urlControlli, destDirName, true);
        }

        /// <summary>
        /// The resource is looked up as "LANDERIO.Validatore.Resources." followed by nomeRisorsa.
        /// An unknown name gives a null stream, and the CopyTo on it throws; the handler logs that
        /// and returns false.
        /// </summary>
        bool IDataFileSystem.CopiaRisorsaSuFile(string nomeRisorsa, string percorsoCompletoFile)
        {
            try
            {
                using Stream risorsa = Assembly.GetExecutingAssembly().GetManifestResourceStream("LANDERIO.Validatore.Resources." + nomeRisorsa);
                using FileStream file = File.Create(percorsoCompletoFile);
                // Copies from the resource's current position, which is the start for a freshly
                // opened manifest stream.
                risorsa.CopyTo(file);
                return true;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Impossibile copiare la risorsa " + nomeRisorsa, ex);
                return false;
            }
        }

        bool IDataFileSystem.SalvataggioRicevuta(string inputUniEmPath, string inputCartellaDestinazione)
        {
            try
            {
                // The receipt keeps its file name in the destination folder, and any existing copy
                // is overwritten. A missing source or folder ends in the handler, which returns
                // false.
                File.Copy(inputUniEmPath, Path.Combine(inputCartellaDestinazione, Path.GetFileName(inputUniEmPath)), true);
                return true;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nel salvataggio della ricevuta", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes an archive with one entry named after the source file. Disposing the
        /// ZipOutputStream at the end of the method finishes the archive and closes the file.
        /// </summary>
        void IDataFileSystem.ZipFile(string sourceFilePath, string outFilePath, string password)
        {
            using ZipOutputStream zip = new ZipOutputStream(File.Create(outFilePath));
            ZipEntry entry = new ZipEntry(Path.GetFileName(sourceFilePath));
            // Password and AESKeySize must be set before PutNextEntry, because the entry's
            // encryption is fixed when its header is written. A null or empty password gives an
            // unencrypted entry.
            if (!String.IsNullOrEmpty(password))
            {
                zip.Password = password;
                entry.AESKeySize = 256;
            }
            zip.PutNextEntry(entry);
            using FileStream file = File.OpenRead(sourceFilePath);
            file.CopyTo(zip);
        }

        /// <summary>
        /// Each source stream is copied from its current position, not rewound. IsStreamOwner =
        /// false lets the zip's disposal write the central directory without closing the
        /// MemoryStream, which is returned still open.
        /// </summary>
        MemoryStream IDataFileSystem.Zip(List<StreamFile> sourceStreams)
        {
            MemoryStream archivio = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(archivio) { IsStreamOwner = false })
            {
                foreach (StreamFile streamFile in sourceStreams)
                {
                    zip.PutNextEntry(new ZipEntry(streamFile.FileName));
                    streamFile.Stream.CopyTo(zip);
                }
            }
            // Rewinds the archive so the caller reads it from the first byte; the caller owns and
            // must dispose it.
            archivio.Position = 0;
            return archivio;
        }

        /// <summary>
        /// Extracts every entry under outFolderPath and returns the paths of the files written, in
        /// archive order. Directory entries create folders but are not listed.
        /// </summary>
        List<string> IDataFileSystem.UnzipStream(string outFolderPath, Stream sourceStream)
        {
            List<string> files = new List<string>();
            using ZipInputStream zip = new ZipInputStream(sourceStream);
            for (ZipEntry entry = zip.GetNextEntry(); entry != null; entry = zip.GetNextEntry())
            {
                string path = Path.Combine(outFolderPath, entry.Name);
                // For a directory entry "a/b/", GetDirectoryName of the combined path ends in
                // "a/b", so that folder is created. For a file entry "a/c.xml" the folder "a" is
                // created.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (entry.IsFile)
                {
                    using FileStream file = File.Create(path);
                    // ZipInputStream reads only up to the end of the current entry, so CopyTo
                    // copies just this file's data.
                    zip.CopyTo(file);
                    files.Add(path);
                }
            }
            return files;
        }

        /// <summary>
        /// Opens the archive file, extracts it with UnzipStream and closes the file when the method
        /// returns; the list of extracted files is discarded.
        /// </summary>
        void IDataFileSystem.UnzipControlli(string sourceFilePath, string outFolderPath)
        {
            using FileStream archivio = File.OpenRead(sourceFilePath);
            ((IDataFileSystem)this).UnzipStream(outFolderPath, archivio);
        }
    }
}
