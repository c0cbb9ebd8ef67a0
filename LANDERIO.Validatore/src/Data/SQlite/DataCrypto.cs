/*
 * Packages a processed XML file into an encrypted receipt and unpacks one again.
 * CompressioneFileElaborato zips a file and returns its bytes as Base64, which fits the base64
 * parameter of ArricchimentoRicevuta; that method writes it into the DenunceMensili or
 * DenunceRetributiveMensili node of an envelope XML file. CodificaRicevuta then encrypts the
 * envelope with RC2, using key and IV from the configuration, hashes the ciphertext with MD5 and
 * zips the .cry and .sgn pair into the output file. Decrypt runs the reverse path onto the
 * Desktop. The interface methods log failures through Root.Logger and return null, except Decrypt,
 * which lets exceptions escape.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data.FileSystem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.XPath;

namespace LANDERIO.Validatore.Data.SQlite
{
    internal class DataCrypto : IDataCrypto
    {
        private SqliteDatabase sqliteDatabase;

        public DataCrypto(SqliteDatabase istanzaSqliteDatabase)
        {
            sqliteDatabase = istanzaSqliteDatabase;
        }


        /// <summary>
        /// Zips aggiuntaNamespaceFile, reads the archive back whole and returns it as Base64, or
        /// null after logging any failure.
        /// </summary>
        string IDataCrypto.CompressioneFileElaborato(string currentPath, string aggiuntaNamespaceFile)
        {
            string result = null;

            try
            {
                // Every call targets the same archive name inside currentPath.
                string outFileName = Path.Combine(currentPath, "XmlCompresso.zip");

                Root.FileSystemData.ZipFile(aggiuntaNamespaceFile, outFileName, "");

                using (FileStream fs = new FileInfo(outFileName).OpenRead())
                {
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes);

                    // Base64 turns every 3 bytes into 4 characters, so a 300-byte archive becomes
                    // a 400-character string.
                    result = Convert.ToBase64String(bytes);
                }
            }
            catch (Exception ex)
            {
                result = null;
                Root.Logger.ScriviLogErrore("Errore durante la compressione del file", ex);
            }

            return result;
        }

        /// <summary>
        /// Here envelope is a file path: the XML is edited in place and the same path is returned,
        /// or null when the file is missing or loading or saving fails.
        /// </summary>
        string IDataCrypto.ArricchimentoRicevuta(string envelope, string base64)
        {
            string result = null;

            try
            {
                result = envelope;
                if (File.Exists(result))
                {
                    XmlDocument outPutData = new XmlDocument();
                    outPutData.Load(result);

                    // The "//" axis searches the whole document, and the second element name is
                    // tried only when the first is absent; if neither exists, the assignment below
                    // throws and the catch returns null.
                    XmlNode node = outPutData.SelectSingleNode("//DenunceMensili");
                    if (node == null)
                    {
                        node = outPutData.SelectSingleNode("//DenunceRetributiveMensili");
                    }

                    // Setting InnerText replaces all child content of the node with the Base64
                    // text.
                    node.InnerText = base64;
                    outPutData.Save(result);
                }
                else
                {
                    result = null;
                    Root.Logger.ScriviLogErrore("file ricevuta non presente", null);
                }
            }
            catch (Exception ex)
            {
                result = null;
                Root.Logger.ScriviLogErrore("file ricevuta non presente", ex);
            }

            return result;
        }

        /// <summary>
        /// Returns fileOutPut once the zip is written, or null on any logged failure. Only the base
        /// name of xmlInput is used, for the entry names: "C:\dati\denuncia.xml" gives denuncia.cry
        /// and denuncia.sgn.
        /// </summary>
        string IDataCrypto.CodificaRicevuta(string envelope, string xmlInput, string fileOutPut)
        {
            try
            {
                Configurazione configurazione = Root.ApplicazioneData.LetturaConfigurazioni();
                // Stops early only when no configuration was read and the logger holds no blocking
                // issue.
                if (!Root.Logger.Issues.ThereAreBlockingIssues && configurazione == null)
                {
                    Root.Logger.ScriviLogErrore("Errori nelle impostazioni di codifica della ricevuta", null);
                    return null;
                }

                // Both settings are Base64 text; bad Base64, or a key or IV of a size RC2 rejects
                // (the IV must be 8 bytes), throws and ends in the catch below.
                byte[] keyOri = Convert.FromBase64String(configurazione.Chiave);
                byte[] IVOri = Convert.FromBase64String(configurazione.Alg);

                MemoryStream outputZipStream = new MemoryStream();

                using (Stream input = File.OpenRead(envelope))
                {
                    Stream outputCryStream = null;
                    Stream outputSigStream = null;

                    string nomeFile = Path.GetFileNameWithoutExtension(xmlInput);

                    byte[] outputValue = null;

                    RC2CryptoServiceProvider rc2CryptoServiceProvider = new RC2CryptoServiceProvider();
                    rc2CryptoServiceProvider.Key = keyOri;
                    rc2CryptoServiceProvider.IV = IVOri;

                    // Encrypt hands back a new stream at position 0, so ExecuteSign hashes the
                    // whole ciphertext; ComputeHash reads to the end, which is why the positions
                    // are reset below.
                    using (outputCryStream = Encrypt(input, out outputValue, rc2CryptoServiceProvider))
                    {
                        using (outputSigStream = ExecuteSign(outputCryStream))
                        {
                            //dopo encode viene resettata la stream del file dalla posizione di fine
                            StreamFile cryFile = new StreamFile();
                            StreamFile sigFile = new StreamFile();

                            cryFile.FileName = nomeFile + ".cry";
                            cryFile.Stream = outputCryStream;
                            cryFile.Stream.Position = 0;  //reset dello stream a 0

                            sigFile.FileName = nomeFile + ".sgn";
                            sigFile.Stream = outputSigStream;
                            sigFile.Stream.Position = 0;  //reset dello stream a 0

                            List<StreamFile> streamFiles = new List<StreamFile>();
                            streamFiles.Add(cryFile);
                            streamFiles.Add(sigFile);

                            // Zip has to run inside both using blocks, because it reads the two
                            // streams before they are disposed.
                            outputZipStream = Root.FileSystemData.Zip(streamFiles);
                        }
                    }

                    using (StreamReader stmReader = new StreamReader(outputZipStream))
                    {
                        byte[] datiZip = new byte[outputZipStream.Length];
                        // The zip bytes are copied with one Read from the stream's current
                        // position; FileMode.Create creates the output file or truncates an
                        // existing one.
                        outputZipStream.Read(datiZip, 0, datiZip.Length);
                        
                        using (FileStream fileStream = new FileStream(fileOutPut, FileMode.Create))
                        {
                            fileStream.Write(datiZip, 0, datiZip.Length);
                            fileStream.Flush();
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                fileOutPut = null;
                Root.Logger.ScriviLogErrore("Errori durante la codifica della ricevuta", ex);
            }

            return fileOutPut;
        }

        /// <summary>
        /// Decrypts the whole xmlInput file with the given RC2 key and IV and saves the plain text
        /// to the Desktop as the base name plus "Envelope.xml": "ricevuta.cry" gives
        /// "ricevutaEnvelope.xml". The Base64 archive inside the envelope is then unzipped onto the
        /// Desktop.
        /// </summary>
        void IDataCrypto.Decrypt(string xmlInput, byte[] algorithmKey, byte[] algorithmIV)
        {
            byte[] outputValue = null;

            Stream input = File.OpenRead(xmlInput);
            Stream output = null;
            string nomeFile = Path.GetFileNameWithoutExtension(xmlInput);
            string percorsoEnvelope = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), nomeFile + "Envelope.xml");

            RC2CryptoServiceProvider rc2CryptoServiceProvider = new RC2CryptoServiceProvider();
            rc2CryptoServiceProvider.Key = algorithmKey;
            rc2CryptoServiceProvider.IV = algorithmIV;

            using (output = Decrypt(input, out outputValue, rc2CryptoServiceProvider))
            {
                byte[] binaryData = new byte[output.Length];
                output.Read(binaryData, 0, binaryData.Length);

                using (FileStream fStream = new FileStream(percorsoEnvelope, FileMode.Create))
                {
                    fStream.Write(binaryData, 0, binaryData.Length);
                    fStream.Flush();
                }

                // The Read above left the stream at its end, so it is rewound before XPathDocument
                // parses it.
                output.Seek(0, SeekOrigin.Begin);

                XPathDocument xPathDocument = new XPathDocument(output);

                XPathNavigator xPathNavigator = xPathDocument.CreateNavigator();

                // The path is anchored under UniemensEnvelope/UniemensBody, and the node's inner
                // XML is taken as the Base64 archive.
                var node = xPathNavigator.SelectSingleNode("//UniemensEnvelope/UniemensBody/DenunceMensili");
                MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(node.InnerXml));

                Root.FileSystemData.UnzipStream(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), memoryStream);

                input.Dispose();
                memoryStream.Dispose();
            }


        }

        /// <summary>
        /// Writes the source through a CryptoStream into memory and returns the ciphertext as a new
        /// stream; the out parameter ends up holding the same ciphertext bytes.
        /// </summary>
        private static Stream Encrypt(Stream source, out byte[] output, RC2CryptoServiceProvider rc2)
        {
            MemoryStream outputStreamEnc = new MemoryStream();

            ICryptoTransform encryptor = rc2.CreateEncryptor(rc2.Key, rc2.IV);

            CryptoStream cryptoEncStream = new CryptoStream(outputStreamEnc, encryptor, CryptoStreamMode.Write);

            long inputLength = source.Length;

            if (inputLength > int.MaxValue)
            {
                output = new byte[4096];

                while (source.Read(output, 0, output.Length) > 0)
                {
                    cryptoEncStream.Write(output, 0, output.Length);
                }
            }
            else
            {
                output = new byte[inputLength];
                source.Read(output, 0, output.Length);
                cryptoEncStream.Write(output, 0, output.Length);
            }

            // FlushFinalBlock adds the padding and flushes the last block; without it, ToArray
            // would lack the final block. With the provider's default padding, a 1000-byte input,
            // already a multiple of 8, gains a whole block and becomes 1008 bytes.
            cryptoEncStream.FlushFinalBlock();
            output = outputStreamEnc.ToArray();


            return new MemoryStream(output);
        }

        /// <summary>
        /// Reads the plain text through a CryptoStream in Read mode over the source. The buffer is
        /// sized to the ciphertext length, since the plain text is never longer: 1008 cipher bytes
        /// fill 1000 bytes, and the array is trimmed to 1000.
        /// </summary>
        private Stream Decrypt(Stream source, out byte[] output, RC2CryptoServiceProvider rc2)
        {
            ICryptoTransform decryptor = rc2.CreateDecryptor(rc2.Key, rc2.IV);

            CryptoStream cryptoDecStream = new CryptoStream(source, decryptor, CryptoStreamMode.Read);

            long inputLength = source.Length;

            if (inputLength > int.MaxValue)
            {
                output = new byte[4096];

                while (cryptoDecStream.Read(output, 0, output.Length) > 0)
                {
                }
            }
            else
            {
                output = new byte[inputLength];

                // The padding makes the plain text shorter than the cipher text: the buffer keeps only the bytes read.
                Array.Resize(ref output, cryptoDecStream.ReadAtLeast(output, output.Length, false));
            }

            return new MemoryStream(output);
        }

        /// <summary>
        /// Returns the 16-byte MD5 digest of the stream, read from its current position to its end,
        /// as a new MemoryStream at position 0. A null stream raises ArgumentException.
        /// </summary>
        private static Stream ExecuteSign(Stream sourceStream)
        {
            if (sourceStream == null)
            {
                throw new ArgumentException("sourceStream");
            }

            Stream encoded = null;

            HashAlgorithm hashAlgorithm = new MD5CryptoServiceProvider();

            try
            {
                var hash = hashAlgorithm.ComputeHash(sourceStream);

                if (hash != null)
                {
                    encoded = new MemoryStream(hash);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return encoded;
        }
    }
}
