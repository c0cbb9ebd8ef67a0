using System;
using System.Xml;

namespace LANDERIO.Validatore.Services.RicevutaService
{
    /// <summary>
    /// Servizi asini per il processo di gestione delle ricevute
    /// </summary>
    public class RicevutaService : IRicevutaService
    {
        /// <summary>
        /// Esecuzione replace
        /// </summary>
        /// <param name="input">Parametri di input per l'esecuzione della replace</param>
        /// <returns>File di output risultato della replace</returns>
        public IO.EsecuzioneReplaceOutput EsecuzioneReplace(IO.EsecuzioneReplaceInput input)
        {
            // Each step reports failure only through Root.Logger; callers must check
            // ThereAreBlockingIssues rather than rely on an exception or on the output being null.
            Root.Logger.ScriviLogDebug("Esecuzione replace");

            IO.EsecuzioneReplaceOutput output = new IO.EsecuzioneReplaceOutput();

            // The result is dynamic, so a missing Percorso member fails only at run time, when the
            // checks below read it.
            dynamic FileBusiness = Business.FileBusiness.EsecuzioneReplace(input.XmlFileInput, input.Stylesheet, input.ScriptDLL, input.XmlFileOutput, input.RuntimeDLLNamespace);

            // Logs an error only if no blocking issue exists yet, so a failure already logged by
            // the business call is not reported twice.
            if(!Root.Logger.Issues.ThereAreBlockingIssues && (string.IsNullOrWhiteSpace(FileBusiness.Percorso)))
                Root.Logger.ScriviLogErrore("Il replace non ha restituito alcun valore");

            // ReplaceFile stays null unless the call left no blocking issue and returned a
            // non-blank path; callers must handle null.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                output.ReplaceFile = FileBusiness;

            return output;
        }

        /// <summary>
        /// Generazione envelope
        /// </summary>
        /// <param name="input">Parametri di input per la generazione dell'envelope</param>
        /// <returns>Percorso dell'envelope generato</returns>
        public IO.GenerazioneEnvelopeOutput GenerazioneEnvelope(IO.GenerazioneEnvelopeInput input)
        {
            Root.Logger.ScriviLogInformativo("Generazione envelope");

            IO.GenerazioneEnvelopeOutput output = new IO.GenerazioneEnvelopeOutput();

            // The version is read before the blocking check, so a failure here skips envelope
            // generation and returns an output whose Envelope is null.
            string appVersion = Business.ApplicazioneBusiness.LetturaVersioneSoftware();

            if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                // TimeStampRichiestaCCDMAG may be null and is passed on unchanged.
                dynamic FileBusiness = Business.FileBusiness.GenerazioneEnvelope(appVersion, input.ReplaceFile, input.Ricevuta, input.XSLTRuntimeDLL, input.ScriptDLL, input.Stylesheet, input.IndexPath, input.TimeStampRichiestaCCDMAG);

                if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                    Root.Logger.ScriviLogErrore("La generazione envelope non ha restituito alcun valore");

                // Envelope is set only on success; on any failure it keeps its constructor value
                // of null.
                if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                    output.Envelope = FileBusiness;
            }

            return output;
        }

        /// <summary>
        /// Generazione della distinta dell'envelope (tabella pagine) nel file indicato come ricevuta
        /// </summary>
        public void GenerazioneEnvelopeDistinta(IO.GenerazioneEnvelopeInput input)
        {
            Root.Logger.ScriviLogInformativo("Generazione envelope distinta");

            string distinta = Root.TrasformazioneData.TrasformazioneXSLT(input.ReplaceFile, input.Stylesheet, input.ScriptDLL, input.Ricevuta, input.XSLTRuntimeDLL);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(distinta))
                Root.Logger.ScriviLogErrore("La generazione envelope distinta non ha restituito alcun valore");
        }

        /// <summary>
        /// Validazione envelope
        /// </summary>
        /// <param name="input">Parametri di input per la validazione dell'envelope</param>
        /// <returns>Risultato dell'esecuzione della validazione</returns>
        public IO.ValidazioneEnvelopeOutput ValidazioneEnvelope(IO.ValidazioneEnvelopeInput input)
        {
            Root.Logger.ScriviLogInformativo("Validazione envelope");

            IO.ValidazioneEnvelopeOutput output = new IO.ValidazioneEnvelopeOutput();

            // The result is a nullable bool: null means no result and is logged as an error, while
            // false is a completed validation that did not pass.
            output.EsitoValidazione = Business.ControlliSemanticiBusiness.ValidazioneEnvelope(input.Envelope, input.FileXSD);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.EsitoValidazione == null)
                Root.Logger.ScriviLogErrore("La validazione dello schema non ha restituito alcun valore");

            return output;
        }

        /// <summary>
        /// Aggiunta dei contatori
        /// </summary>
        /// <param name="input">Parametri di input per l'aggiunta dei contatori</param>
        /// <returns>File di output risultato dell'aggiunta dei contatori</returns>
        public IO.AggiuntaContatoriOutput AggiuntaContatori(IO.AggiuntaContatoriInput input)
        {
            Root.Logger.ScriviLogDebug("Aggiunta contatori");

            IO.AggiuntaContatoriOutput output = new IO.AggiuntaContatoriOutput();

            // Unlike the other transforms, this one also takes IndexPath.
            dynamic FileBusiness = Business.FileBusiness.AggiuntaContatori(input.XmlFileInput, input.Stylesheet, input.ScriptDLL, input.XmlFileOutput, input.RuntimeDLLNamespace, input.IndexPath);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                Root.Logger.ScriviLogErrore("La lettura versione non ha restituito alcun valore");

            // OutputFile holds the whole returned object, not only its path.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                output.OutputFile = FileBusiness;

            return output;
        }

        /// <summary>
        /// Normalizzazione
        /// </summary>
        /// <param name="input">Parametri di input per la normalizzazione</param>
        /// <returns>File di output risultato della normalizzazione</returns>
        public IO.NormalizzazioneOutput Normalizzazione(IO.NormalizzazioneInput input)
        {
            Root.Logger.ScriviLogDebug("Normalizzazione file");

            IO.NormalizzazioneOutput output = new IO.NormalizzazioneOutput();

            dynamic FileBusiness = Business.FileBusiness.Normalizzazione(input.XmlFileInput, input.Stylesheet, input.ScriptDLL, input.XmlFileOutput, input.RuntimeDLLNamespace);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                Root.Logger.ScriviLogErrore("La normalizzazione non ha restituito alcun valore");

            // OutpathNormalizza holds the whole returned object, not only its path.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                output.OutpathNormalizza = FileBusiness;

            return output;
        }

        /// <summary>
        /// Validazione schema OUT
        /// </summary>
        /// <param name="input">Parametri di input per la validazione dell'esecuzione conforme con lo schema</param>
        /// <returns>File di output risultato della validazione business</returns>
        public IO.ValidazioneSchemaOUTOutput ValidazioneSchemaOUT(IO.ValidazioneSchemaOUTInput input)
        {
            Root.Logger.ScriviLogDebug("Validazione schema OUT");

            IO.ValidazioneSchemaOUTOutput output = new IO.ValidazioneSchemaOUTOutput();

            // A null result is logged as an error; false is returned without logging here.
            output.EsitoValidazione = Business.ControlliSemanticiBusiness.ValidazioneSchemaOut(input.XmlInput, input.XSDFile);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.EsitoValidazione == null)
                Root.Logger.ScriviLogErrore("La validazione dello schema non ha restituito alcun valore");

            return output;
        }

        /// <summary>
        /// Aggiunta errori controlli estesi
        /// </summary>
        /// <param name="input">Parametri di input per l'aggiunta errori controlli estesi</param>
        /// <returns>File di output risultato dell'aggiunta errori controlli estesi</returns>
        public IO.AggiuntaErroriControlliEstesiOutput AggiuntaErroriControlliEstesi(IO.AggiuntaErroriControlliEstesiInput input)
        {
            Root.Logger.ScriviLogDebug("Aggiunta errori controlli estesi");

            LANDERIO.Validatore.Services.RicevutaService.IO.AggiuntaErroriControlliEstesiOutput output = new LANDERIO.Validatore.Services.RicevutaService.IO.AggiuntaErroriControlliEstesiOutput();

            // The result is stored in a property named AggiuntaNamespaceFileEmens, and the error
            // message below speaks of normalization.
            dynamic FileBusiness = Business.FileBusiness.AggiuntaErroriControlliEstesi(input.XmlFileInput, input.Stylesheet, input.ScriptDLL, input.XmlFileOutput, input.RuntimeDLLNamespace);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                Root.Logger.ScriviLogErrore("La normalizzazione non ha restituito alcun valore");

            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                output.AggiuntaNamespaceFileEmens = FileBusiness;

            return output;
        }


        /// <summary>
        /// Aggiunta namespaces
        /// </summary>
        /// <param name="input">Parametri di input per l'aggiunta namespaces</param>
        /// <returns>File di output risultato dell'aggiunta namespaces</returns>
        public IO.AggiuntaNamespacesOutput AggiuntaNamespaces(IO.AggiuntaNamespacesInput input)
        {
            Root.Logger.ScriviLogDebug("Aggiunta namespaces");

            IO.AggiuntaNamespacesOutput output = new IO.AggiuntaNamespacesOutput();

            dynamic FileBusiness = Business.FileBusiness.AggiuntaNamespaces(input.XmlFileInput, input.Stylesheet, input.ScriptDLL, input.XmlFileOutput, input.RuntimeDLLNamespace);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                Root.Logger.ScriviLogErrore("La normalizzazione non ha restituito alcun valore");

            // Only the path string is kept here, unlike the other transform steps, which keep the
            // returned object.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(FileBusiness.Percorso))
                output.AggiuntaNamespaceFile = FileBusiness.Percorso;

            return output;
        }

        /// <summary>
        /// Compressione file elaborato
        /// </summary>
        /// <param name="input">Parametri di input per la compressione file elaborato</param>
        /// <returns>Risultato della compressione</returns>
        public IO.CompressioneFileElaboratoOutput CompressioneFileElaborato(IO.CompressioneFileElaboratoInput input)
        {
            Root.Logger.ScriviLogDebug("Compressione file elaborato");

            IO.CompressioneFileElaboratoOutput output = new IO.CompressioneFileElaboratoOutput();

            // The returned string is stored as Base64, so a blank value counts as a failed
            // compression.
            string fileZip = Business.FileBusiness.CompressioneFileElaborato(input.CurrentPath, input.AggiuntaNamespaceFile);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(fileZip))
                Root.Logger.ScriviLogErrore("La compressione file elaborato non ha restituito alcun valore");

            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(fileZip))
                output.Base64 = fileZip;

            return output;
        }

        /// <summary>
        /// Arricchimento envelope con elaborazione Base64
        /// </summary>
        /// <param name="input">Parametri di input per l'arricchimento dell'envelope</param>
        /// <returns>Percorso dell'envelope aggiornato</returns>
        public IO.ArricchimentoRicevutaOutput ArricchimentoRicevuta(IO.ArricchimentoRicevutaInput input)
        {
            Root.Logger.ScriviLogDebug("Arricchimento ricevuta");

            IO.ArricchimentoRicevutaOutput output = new IO.ArricchimentoRicevutaOutput();

            // Typed statically, unlike the dynamic results above; only Percorso is passed on.
            Business.FileBusiness arricchimentoOutput = Business.FileBusiness.ArricchimentoRicevuta(input.Envelope, input.Base64);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && String.IsNullOrWhiteSpace(arricchimentoOutput.Percorso))
                Root.Logger.ScriviLogErrore("L'arricchimento ricevuta non ha restituito alcun valore");

            if (!Root.Logger.Issues.ThereAreBlockingIssues && !string.IsNullOrWhiteSpace(arricchimentoOutput.Percorso))
                output.Envelope = arricchimentoOutput.Percorso;

            return output;
        }

        /// <summary>
        /// Codifica ricevuta
        /// </summary>
        public IO.CodificaRicevutaOutput CodificaRicevuta(IO.CodificaRicevutaInput input)
        {
            Root.Logger.ScriviLogDebug("Codifica ricevuta");

            IO.CodificaRicevutaOutput output = new IO.CodificaRicevutaOutput();

            Business.FileBusiness codificaOutput = Business.FileBusiness.CodificaRicevuta(input.Envelope, input.XMLInput, input.FileOutput);

            // The backup below is attempted only after encoding succeeds.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && String.IsNullOrWhiteSpace(codificaOutput.Percorso))
                Root.Logger.ScriviLogErrore("La codifica ricevuta non ha restituito alcun valore");

            if (!Root.Logger.Issues.ThereAreBlockingIssues && !String.IsNullOrWhiteSpace(codificaOutput.Percorso))
            {
                output.UniEMPath = codificaOutput.Percorso;

                // The settings are read with the caller's password, and only when encoding has
                // succeeded.
                Business.ConfigurazioniModel configurazioni = Business.ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
                // A blank backup folder means no backup is made; BackupPath then stays blank.
                if (!string.IsNullOrWhiteSpace(configurazioni.CartellaBackupRicevuta))
                {
                    // The folder is ensured first so the copy has somewhere to go; if this raises
                    // a blocking issue, the save is skipped.
                    Root.FileSystemData.AssicuraEsistenzaCartella(configurazioni.CartellaBackupRicevuta);
                    // BackupPath is set only when the copy returns true, so a blank value means
                    // there was no backup or it failed.
                    if (!Root.Logger.Issues.ThereAreBlockingIssues && Root.FileSystemData.SalvataggioRicevuta(codificaOutput.Percorso, configurazioni.CartellaBackupRicevuta))
                        output.BackupPath = configurazioni.CartellaBackupRicevuta;
                }
            }

            return output;
        }

        /// <summary>
        /// Salvataggio ricevuta su filesystem
        /// </summary>
        /// <param name="input">Parametri di input per il salvataggio della ricevuta su filesystem</param>
        /// <returns>Risultato del salvataggio della ricevuta su filesystem</returns>
        public IO.SalvaRicevutaOutput SalvataggioRicevuta(IO.SalvaRicevutaInput input)
        {
            Root.Logger.ScriviLogInformativo("Salvataggio ricevuta");

            IO.SalvaRicevutaOutput output = new IO.SalvaRicevutaOutput();

            // BackupPath is the destination folder, set only when the copy succeeded.
            bool isOk = Business.FileBusiness.SalvataggioRicevuta(input.UniEMPath, input.CartellaDestinazione);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !isOk)
                Root.Logger.ScriviLogErrore("Il salvataggio della ricevuta non è avvenuto");
            output.IsOK = isOk;
            if (isOk)
                output.BackupPath = input.CartellaDestinazione;

            return output;
        }
        /// <summary>
        /// Visualizzazione Xml
        /// </summary>
        /// <param name="pathVisualizzaXml">parametro di input per la parte di visualizzazione della distinta</param>
        /// <returns>File di output risultato di visualizzaXml</returns>
        public string VisualizzaXml(string pathVisualizzaXml)
        {
            Root.Logger.ScriviLogInformativo("Visualizzazione Xml");

            // Only logs and returns the path it was given; no file is read.
            return pathVisualizzaXml;
        }

        /// <summary>
        /// Visualizzazione log distinta
        /// </summary>
        /// <param name="XmlFileInput">File xml</param>
        /// <param name="Stylesheet">Stylesheet</param>
        /// <param name="ScriptDLL">Script dinamico della trasformazione</param>
        /// <param name="XmlFileOutput">File xml di output</param>
        /// <param name="RuntimeDLLNamespace">Namespace XSLT Runtime DLL</param>
        /// <returns>Risultato della visualizzazione del log distinta</returns>
        public string VisualizzaLogDistinta(string XmlFileInput, string Stylesheet, dynamic ScriptDLL, string XmlFileOutput, string RuntimeDLLNamespace)
        {
            Root.Logger.ScriviLogDebug("Visualizza Log Distinta");

            // Calls the data layer directly, unlike the other steps, which go through Business.
            string logDistinta = Root.TrasformazioneData.VisualizzaLogDistinta(XmlFileInput, Stylesheet, ScriptDLL, XmlFileOutput, RuntimeDLLNamespace);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(logDistinta))
                Root.Logger.ScriviLogErrore("La Visualizza Log Distinta non ha restituito alcun valore");


            // The raw result is returned even when it is blank or when a blocking issue exists, so
            // callers must check the logger.
            return logDistinta;
        }
    }
}
