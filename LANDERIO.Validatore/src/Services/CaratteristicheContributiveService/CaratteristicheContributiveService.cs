/*
 * Wraps the contributory-characteristics operations as service methods that return typed output
 * objects. The work is delegated to CCBusiness, Root.CaratteristicheContributiveData,
 * Root.ApplicazioneData and Root.RisorseInternetHttpData. Each operation follows the same shape:
 * log the start, delegate the work, then read the shared Root.Logger.Issues.ThereAreBlockingIssues
 * flag to decide whether to log a warning or error and whether to run later steps such as
 * persistence. The reading methods first load configuration with a password and then call the
 * remote source. For PosAgri and PosSportSpet the call is paged and retried through
 * GeneraListaModelliDaDataSet and DivisioneDataSet, and the results are then persisted. Outcomes
 * are reported through the logger as well as the returned object, so callers need both.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data;
using LANDERIO.Validatore.Entities;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using ControlliEstesi_DLL.WS_CC;
using static LANDERIO.Validatore.Business.CCBusiness;
using ICCmodel = LANDERIO.Validatore.Business.ICCmodel;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService
{
    /// <summary>
    /// Declares no fields. State lives in Root and in the input objects, and
    /// LetturaVerificaTrasmissibilitaPosPa updates its input's attempt counter in place.
    /// </summary>
    public class CaratteristicheContributiveService : ICaratteristicheContributiveService
    {
        public EstrazioneMatricoleEmensOutput EstrazioneMatricoleEmens(EstrazioneMatricoleEmensInput input)
        {
            Root.Logger.ScriviLogInformativo("Estrazione matricole Emens");
            var output = new EstrazioneMatricoleEmensOutput
            {
                Matricole = CCBusiness.EstrazioneMatricoleEmens(input.XmlInputFile)
            };

            // The empty-result warning is skipped when a blocking issue is already recorded, so an
            // empty list after a failure is not also logged as a warning.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.Matricole.Count() == 0)
            {
                Root.Logger.ScriviLogWarning("L'estrazione matricole Emens non ha restituito alcun valore");
            }

            // The closing message reads the blocking flag at this point. It therefore reports
            // "fallita" for any blocking issue recorded on Root.Logger before this line, not only
            // one raised by the extraction.
            Root.Logger.ScriviLogInformativo($"Estrazione matricole Emens {(Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita")}");
            return output;
        }

        /// <summary>
        /// Follows the same pattern as EstrazioneMatricoleEmens, but logs its start at debug level
        /// and writes no closing message.
        /// </summary>
        public EstrazioneMatricolePosContributiveOutput EstrazioneMatricolePosContributive(EstrazioneMatricolePosContributiveInput input)

        {
            Root.Logger.ScriviLogDebug("Analisi file denunce (PosContributiva)");
            var output = new EstrazioneMatricolePosContributiveOutput
            {
                Matricole = CCBusiness.EstrazioneMatricolePosContributive(input.XmlInputFile)
            };
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.Matricole.Count() == 0)
            {
                Root.Logger.ScriviLogWarning("L'estrazione matricole PosContributive non ha restituito alcun valore");
            }

            return output;
        }

        public EstrazioneMatricolePosSportSpetOutput EstrazioneMatricolePosSportSpet(EstrazioneMatricolePosSportSpetInput input)
        {
            Root.Logger.ScriviLogInformativo("Analisi file denunce (ex-Enpals)");
            var output = new EstrazioneMatricolePosSportSpetOutput
            {
                PosSportSpetDataSet = CCBusiness.EstrazioneMatricolePosSportSpet(input.XmlInputFile)
            };

            if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                // An empty result means either no tables at all or a first table with no rows;
                // tables after the first are not inspected. Unlike the Emens and PosContributive
                // extractions, an empty result here is logged as an error rather than a warning.
                if (output.PosSportSpetDataSet.Tables.Count == 0 || (output.PosSportSpetDataSet.Tables.Count > 0 && output.PosSportSpetDataSet.Tables[0].Rows.Count == 0))
                {
                    Root.Logger.ScriviLogErrore("L'estrazione matricole PosSportSpet non ha restituito alcun valore");
                }
            }

            Root.Logger.ScriviLogInformativo("Analisi file denunce (ex-Enpals)");
            return output;
        }

        /// <summary>
        /// Takes the control path, stylesheet, runtime DLL namespace and script DLL from the input
        /// and passes them with the XML to CCBusiness, storing the returned companies in Aziende.
        /// </summary>
        public EstrazioneAziendePosPaOutput EstrazioneAziendePosPa(EstrazioneAziendePosPaInput inputService)
        {
            Root.Logger.ScriviLogInformativo("Analisi file denunce (ex-LANNOVAN)");
            var output = new EstrazioneAziendePosPaOutput
            {
                Aziende = CCBusiness.EstrazioneAziendePosPa(inputService.RWPercorsoControlliBase, inputService.AziendeStylesheet, inputService.RuntimeDLLNamespace, inputService.ScriptDLL, inputService.XmlInput)
            };

            // The error is written in either case: when a blocking issue already exists, or when
            // the business call returned null.
            if (Root.Logger.Issues.ThereAreBlockingIssues || output.Aziende == null)
            {
                Root.Logger.ScriviLogErrore("L'estrazione delle aziende PosPa non ha restituito alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Analisi file denunce(ex - LANNOVAN)");
            return output;
        }

        public EstrazioneMatricolePosAgriOutput EstrazioneMatricolePosAgri(EstrazioneMatricolePosAgriInput inputService)
        {
            var output = new EstrazioneMatricolePosAgriOutput();

            Root.Logger.ScriviLogInformativo("Analisi file denunce (PosAgri)");
            output.DataSetPosAgri = CCBusiness.EstrazioneMatricolePosAgri(inputService.RWPercorsoControlliBase, inputService.PosAgriStylesheet, inputService.RuntimeDLLNamespace, inputService.ScriptDLL, inputService.XmlInput, inputService.CarContr_DMAG_DS);

            // Only a null data set counts as empty here. A data set with no tables or no rows
            // passes without any message.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.DataSetPosAgri == null)
            {
                Root.Logger.ScriviLogErrore("L'estrazione matricole PosAgri non ha restituito alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Analisi file denunce (PosAgri)");
            return output;
        }

        /// <summary>
        /// Returns an empty output early when no matricole are given, skipping both the
        /// configuration read and the remote call. Otherwise it reads the application settings with
        /// the supplied password, queries the endpoint and persists what came back.
        /// </summary>
        public LetturaCCEmensOutput LetturaCCEmens(LetturaCCEmensInput input)
        {
            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive Emens");

            var output = new LetturaCCEmensOutput();

            if (input.ListaMatricole.Length == 0)
            {
                Root.Logger.ScriviLogWarning("Nessuna matricola presente");
                return output;
            }

            // Recupero parametri endpoint
            var configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            // A null configuration, or a blocking issue raised while reading it, leaves CCModel
            // unset. That in turn skips the persistence step below.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && configurazioni != null)
            {
                output.CCModel = CCBusiness.LetturaCCEmens(input.ListaMatricole, configurazioni, input.EndpointUrl);
            }

            // Persistenza
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.CCModel != null && output.CCModel.Count > 0)
            {
                // The persisted list replaces the fetched one, so the caller receives what
                // PersistenzaCCEmens returns rather than the raw service result.
                output.CCModel = PersistenzaCCEmens(output.CCModel);
            }

            Root.Logger.ScriviLogInformativo($"Lettura CC PosContributive {(Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita")}");
            return output;
        }

        /// <summary>
        /// Follows the same sequence as LetturaCCEmens (empty check, settings, remote read,
        /// persistence) using the PosContributive business and persistence calls.
        /// </summary>
        public LetturaCCPosContributiveOutput LetturaCCPosContributive(LetturaCCPosContributiveInput input)
        {
            Root.Logger.ScriviLogDebug("Lettura CC PosContributive");

            var output = new LetturaCCPosContributiveOutput();

            if (input.ListaMatricole.Length == 0)
            {
                Root.Logger.ScriviLogWarning("Nessuna matricola presente");
                return output;
            }

            // Recupero parametri endpoint
            var configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && configurazioni != null)
            {
                output.CCModel = CCBusiness.LetturaCCPosContributive(input.ListaMatricole, configurazioni, input.EndpointUrl);
            }

            // Persistenza
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.CCModel != null && output.CCModel.Count > 0)
            {
                output.CCModel = PersistenzaCCPosContributive(output.CCModel);
            }

            Root.Logger.ScriviLogInformativo($"Lettura CC PosContributive {(Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita")}");
            return output;
        }

        /// <summary>
        /// GeneraListaModelliDaDataSet pages the input data set, calls the service with retries and
        /// converts each returned row. The merged data set and the request timestamp are then
        /// copied to the output, and the list is persisted.
        /// </summary>
        public LetturaCCPosAgriOutput LetturaCCPosAgri(LetturaCCPosAgriInput input)
        {
            LetturaCCPosAgriOutput output = new LetturaCCPosAgriOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosAgri");

            DataSet dataSetCCPosAgri;
            DateTime timeStampRichiestaCCDMAG = DateTime.MinValue;

            // The helper returns List<ICCmodel>. The cast to PosAgriModel relies on
            // DataSetEnum.PosAgri selecting the PosAgri converter for each row.
            output.ListaCCPosAgri = GeneraListaModelliDaDataSet(input.NumeroTentativi, input.NumeroMassimoTentativi, input.EndpointUrl, input.DataSetPosAgri, DataSetEnum.PosAgri, out dataSetCCPosAgri, out timeStampRichiestaCCDMAG, input.Password).ConvertAll(item => (PosAgriModel)item);

            if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                // Valorizzo output
                output.DataSetCCPosAgri = dataSetCCPosAgri;
                // DateTime.MinValue serves as the no-timestamp marker, so
                // output.TimeStampRichiestaCCDMAG is set only when the helper produced a later
                // value.
                if (timeStampRichiestaCCDMAG > DateTime.MinValue)
                {
                    output.TimeStampRichiestaCCDMAG = timeStampRichiestaCCDMAG;
                }
                // Su database
                bool ret = Root.CaratteristicheContributiveData.PersistenzaCCPosAgri(output.ListaCCPosAgri);
                // Persistence runs even for an empty list. The error is logged only when the call
                // returns false without having recorded a blocking issue itself.
                if (!Root.Logger.Issues.ThereAreBlockingIssues && !ret)
                {
                    Root.Logger.ScriviLogErrore("La persistenza CC PosAgri non è andata a buon fine");
                }
            }

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosAgri");
            return output;
        }

        /// <summary>
        /// Mirrors LetturaCCPosAgri with the PosSportSpet converter and persistence. The request
        /// timestamp the helper produces is not copied to the output here.
        /// </summary>
        public LetturaCCPosSportSpetOutput LetturaCCPosSportSpet(LetturaCCPosSportSpetInput input)
        {
            LetturaCCPosSportSpetOutput output = new LetturaCCPosSportSpetOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive ex-Enpals");

            DataSet dataSetCCPosSportSpet;
            DateTime timeStampRichiestaCCPosSportSpet = DateTime.MinValue;

            // The cast to PosSportSpetModel relies on DataSetEnum.PosSportSpet selecting the
            // PosSportSpet converter inside the helper.
            output.ListaCCPosSportSpet = GeneraListaModelliDaDataSet(input.NumeroTentativi, input.NumeroMassimoTentativi, input.EndpointUrl, input.DataSetPosSportSpet, DataSetEnum.PosSportSpet, out dataSetCCPosSportSpet, out timeStampRichiestaCCPosSportSpet, input.Password).ConvertAll(item => (PosSportSpetModel)item);

            if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                // Valorizzo output
                output.DataSetCCPosSportSpet = dataSetCCPosSportSpet;
                // Su database
                bool ret = Root.CaratteristicheContributiveData.PersistenzaCCPosSportSpet(output.ListaCCPosSportSpet);
                // As in PosAgri, a false result is reported only when persistence did not itself
                // record a blocking issue.
                if (!Root.Logger.Issues.ThereAreBlockingIssues && !ret)
                {
                    Root.Logger.ScriviLogErrore("La persistenza CC PosSportSpet non è andata a buon fine");
                }
            }

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive ex-Enpals");
            return output;
        }

        /// <summary>
        /// Calls the PosPa verification repeatedly until it returns a non-null result or the
        /// attempt count passes the maximum. Esito and RigaErrore are copied from the first
        /// non-null result.
        /// </summary>
        public LetturaVerificaTrasmissibilitaPosPaOutput LetturaVerificaTrasmissibilitaPosPa(LetturaVerificaTrasmissibilitaPosPaInput input)
        {
            var returnBag = new LetturaVerificaTrasmissibilitaPosPaOutput();
            Root.Logger.ScriviLogDebug("Lettura verifica trasmissibilità PosPa");

            // Settings are read directly from Root.ApplicazioneData here, not through
            // ApplicazioneBusiness as the other reading methods do.
            var configurazioni = Root.ApplicazioneData.LetturaImpostazioniApplicazione(input.Password);

            // When settings are found, their Retry value overrides the caller's maximum. Otherwise
            // the input's NumeroMassimoTentativi stands, and the null configuration is still
            // passed to the data call.
            if (configurazioni != null)
                input.NumeroMassimoTentativi = configurazioni.Retry;

            // The counter lives on the input object and is incremented in place, so the caller can
            // see how many attempts were used. With NumeroTentativi 1 and a maximum of 3, the call
            // runs at most three times (counter values 1, 2 and 3); if all fail, the loop ends
            // with the counter at 4.
            while (input.NumeroTentativi <= input.NumeroMassimoTentativi)
            {
                try
                {
                    var verificaAnagraficaExLANNOVANResult = Root.CaratteristicheContributiveData.LetturaVerificaTrasmissibilitaPosPa(input.Aziende.ArrayOfAzienda.Aziendas, input.EndpointUrl, configurazioni);

                    // A null result and an exception both count as a failed attempt. Only a
                    // non-null result leaves the loop before the counter is incremented.
                    if (verificaAnagraficaExLANNOVANResult != null)
                    {
                        returnBag.Esito = verificaAnagraficaExLANNOVANResult.Esito;
                        returnBag.RigaErrore = verificaAnagraficaExLANNOVANResult.RigaErrore;
                        break;
                    }

                    input.NumeroTentativi++;
                }
                catch (Exception ex)
                {
                    // Exceptions from the service call are logged and counted as attempts.
                    input.NumeroTentativi++;
                    Root.Logger.ScriviLogWarning($"Errore verifica anagrafica ex lannovan: {ex.Message}");
                }
            }

            // A successful call breaks out with the counter still within the limit, so this check
            // is true only when every attempt failed. If the starting count already exceeds the
            // maximum, no call is made and this error is still logged.
            if (input.NumeroTentativi > input.NumeroMassimoTentativi)
            {
                Root.Logger.ScriviLogErrore("Numero massimo tentativi di verifica anagrafica ex lannovan raggiunto");
            }

            Root.Logger.ScriviLogDebug($"Lettura verifica trasmissibilità PosPa {(Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita")}");
            return returnBag;
        }

        /// <summary>
        /// Returns an empty output when there are no companies. Otherwise it reads settings,
        /// fetches the PosPa characteristics for all companies in one business call, maps them and
        /// persists the mapped model list.
        /// </summary>
        public LetturaCCPosPaOutput LetturaCCPosPa(LetturaCCPosPaInput input)
        {
            LetturaCCPosPaOutput output = new LetturaCCPosPaOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosPa");

            // Se non presenti aziende
            if (input.Aziende.ArrayOfAzienda.Aziendas.Length == 0)
            {
                Root.Logger.ScriviLogWarning("Nessuna azienda presente");
                return output;
            }

            // Recupero parametri endpoint
            var configurazioni = ApplicazioneBusiness.LetturaImpostazioniApplicazione(input.Password);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && configurazioni != null)
            {
                // The mapped result replaces the whole output object, not only CCModel.
                output = LetturaCCPosPaOutput.MapLetturaCCPosPaOutput( CCBusiness.LetturaCCPosPa(input.Aziende.ArrayOfAzienda.Aziendas, configurazioni, input.EndpointUrl));
            }

            // Persistenza
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.CCModel != null && output.CCModel.Count > 0)
            {
                // The persisted list replaces the mapped one in the returned output.
                output.CCModel = PersistenzaCCPosPa(output.CCModel);
            }

            Root.Logger.ScriviLogInformativo($"Lettura CC PosContributive {(Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita")}");
            return output;
        }

        /// <summary>
        /// Builds the enriched flow from the zip folder and TCTL file and returns the resulting
        /// file in CCFile.
        /// </summary>
        public ArricchimentoCCEmensOutput ArricchimentoEmens(ArricchimentoCCEmensInput input)
        {
            var output = new ArricchimentoCCEmensOutput();

            Root.Logger.ScriviLogInformativo("Arricchimento flusso con le caratteristiche contributive");
            var nuovoFile = Root.CaratteristicheContributiveData.ArricchimentoEmens(input.ZipFolder, input.TCTLFile);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(nuovoFile))
            {
                Root.Logger.ScriviLogErrore("L'arricchimento CC PosContributive non ha restituito alcun valore");
            }
            else
            {
                // When a blocking issue already exists, this branch runs and copies nuovoFile into
                // CCFile whatever it holds, null or blank included.
                output.CCFile = nuovoFile;
            }

            Root.Logger.ScriviLogInformativo("Arricchimento flusso con le caratteristiche contributive");
            return output;
        }

        /// <summary>
        /// Has the same shape as ArricchimentoEmens, but delegates to CCBusiness instead of the
        /// data layer.
        /// </summary>
        public ArricchimentoCCPosContributiveOutput ArricchimentoCCPosContributive(ArricchimentoCCPosContributiveInput input)
        {
            var output = new ArricchimentoCCPosContributiveOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosContributiva");
            var nuovoFile = CCBusiness.ArricchimentoCCPosContributive(input.ZipFolder, input.TCTLFile);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(nuovoFile))
            {
                Root.Logger.ScriviLogErrore("L'arricchimento CC PosContributive non ha restituito alcun valore");
            }
            else
            {
                output.CCFile = nuovoFile;
            }

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosContributiva");
            return output;
        }

        /// <summary>
        /// Applies the PosAgri insertion stylesheet through ArricchimentoCCConXSLT, using the
        /// runtime DLL namespace and script DLL from the input. The same data method serves
        /// PosSportSpet with its own stylesheet.
        /// </summary>
        public ArricchimentoCCPosAgriOutput ArricchimentoCCPosAgri(ArricchimentoCCPosAgriInput inputService)
        {
            var output = new ArricchimentoCCPosAgriOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosAgri");
            // The input's XmlOutput is passed in, and the returned string becomes the output's
            // XmlOutput; the empty check below reads this returned value.
            output.XmlOutput = Root.CaratteristicheContributiveData.ArricchimentoCCConXSLT(inputService.RWPercorsoControlliBase, inputService.InserimentoPosAgriStylesheet, inputService.RuntimeDLLNamespace, inputService.ScriptDLL, inputService.XmlInput, inputService.XmlOutput);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(output.XmlOutput))
            {
                Root.Logger.ScriviLogErrore("L'arricchimento CC PosAgri non ha restituito alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosAgri");
            return output;
        }

        /// <summary>
        /// Identical to ArricchimentoCCPosAgri except for the stylesheet taken from the input and
        /// the log text.
        /// </summary>
        public ArricchimentoCCPosSportSpetOutput ArricchimentoCCPosSportSpet(ArricchimentoCCPosSportSpetInput inputService)
        {
            var output = new ArricchimentoCCPosSportSpetOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive ex-Enpals");
            output.XmlOutput = Root.CaratteristicheContributiveData.ArricchimentoCCConXSLT(inputService.RWPercorsoControlliBase, inputService.InserimentoPosSportSpetStylesheet, inputService.RuntimeDLLNamespace, inputService.ScriptDLL, inputService.XmlInput, inputService.XmlOutput);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(output.XmlOutput))
            {
                Root.Logger.ScriviLogErrore("L'arricchimento CC PosSportSpet non ha restituito alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive ex-Enpals");
            return output;
        }

        /// <summary>
        /// Same shape as ArricchimentoCCPosContributive, delegating to CCBusiness for PosPa.
        /// </summary>
        public ArricchimentoCCPosPaOutput ArricchimentoCCPosPa(ArricchimentoCCPosPaInput input)
        {
            var output = new ArricchimentoCCPosPaOutput();

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosPa");
            var nuovoFile = CCBusiness.ArricchimentoCCPosPa(input.ZipFolder, input.TCTLFile);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(nuovoFile))
            {
                Root.Logger.ScriviLogErrore("L'arricchimento CC PosPa non ha restituito alcun valore");
            }
            else
            {
                output.CCFile = nuovoFile;
            }

            Root.Logger.ScriviLogInformativo("Recupero caratteristiche contributive PosPa");
            return output;
        }

        /// <summary>
        /// Writes the list to a CSV under the given path and stores the data method's result in
        /// File. The error is logged on either a blocking issue or a zero-length result.
        /// </summary>
        public EsportazioneCsvCCEmensOutput EsportazioneCsvCCEmens(EsportazioneCsvCCEmensInput input)
        {
            var output = new EsportazioneCsvCCEmensOutput();

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosContributiva)");
            output.File = Root.CaratteristicheContributiveData.EsportazioneCsvCCEmens(input.ListaCC, input.PercorsoDiSalvataggio);

            // This condition is an OR, so the error is also written after a blocking issue even
            // when a file was produced.
            if (Root.Logger.Issues.ThereAreBlockingIssues || output.File.Length == 0)
            {
                Root.Logger.ScriviLogErrore("L'esportazione Csv CC PosContributive non ha prodotto alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosContributiva)");
            return output;
        }

        public EsportazioneCsvCCPosContributiveOutput EsportazioneCsvCCPosContributive(EsportazioneCsvCCPosContributiveInput input)
        {
            var output = new EsportazioneCsvCCPosContributiveOutput();

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosContributiva)");
            output.File = Root.CaratteristicheContributiveData.EsportazioneCsvCCPosContributive(input.ListaCC, input.PercorsoDiSalvataggio);

            if (Root.Logger.Issues.ThereAreBlockingIssues || output.File.Length == 0)
            {
                Root.Logger.ScriviLogErrore("L'esportazione Csv CC PosContributive non ha prodotto alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosContributiva)");
            return output;
        }

        /// <summary>
        /// Unlike the other exports, the error is logged only when there is no blocking issue and
        /// the result has zero length.
        /// </summary>
        public EsportazioneCsvCCPosAgriOutput EsportazioneCsvCCPosAgri(EsportazioneCsvCCPosAgriInput input)
        {
            var output = new EsportazioneCsvCCPosAgriOutput();

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosAgri)");
            output.File = Root.CaratteristicheContributiveData.EsportazioneCsvCCPosAgri(input.ListaPosAgri, input.PercorsoCartella);

            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.File.Length == 0)
            {
                Root.Logger.ScriviLogErrore("L'esportazione Csv CC PosAgri non ha prodotto alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosAgri)");
            return output;
        }

        /// <summary>
        /// Has the same OR condition as the Emens and PosContributive exports, using the folder
        /// path from the input.
        /// </summary>
        public EsportazioneCsvCCPosSportSpetOutput EsportazioneCsvCCPosSportSpet(EsportazioneCsvCCPosSportSpetInput input)
        {
            var output = new EsportazioneCsvCCPosSportSpetOutput();

            Root.Logger.ScriviLogInformativo("Esportazione dati (ex-Enpals)");
            output.File = Root.CaratteristicheContributiveData.EsportazioneCsvCCPosSportSpet(input.ListaPosSportSpet, input.PercorsoCartella);

            if (Root.Logger.Issues.ThereAreBlockingIssues || output.File.Length == 0)
            {
                Root.Logger.ScriviLogErrore("L'esportazione Csv CC PosSportSpet non ha prodotto alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Esportazione dati (ex-Enpals)");
            return output;
        }

        /// <summary>
        /// PosPa export with the same OR condition on blocking issues or a zero-length file.
        /// </summary>
        public EsportazioneCsvCCPosPaOutput EsportazioneCsvCCPosPa(EsportazioneCsvCCPosPaInput input)
        {
            var output = new EsportazioneCsvCCPosPaOutput();
            Root.Logger.ScriviLogInformativo("Esportazione dati (PosPa)");
            output.File = Root.CaratteristicheContributiveData.EsportazioneCsvCCPosPa(input.ListaCC, input.PercorsoDiSalvataggio);

            if (Root.Logger.Issues.ThereAreBlockingIssues || output.File.Length == 0)
            {
                Root.Logger.ScriviLogErrore("L'esportazione Csv CC PosPa non ha prodotto alcun valore");
            }

            Root.Logger.ScriviLogInformativo("Esportazione dati (PosPa)");
            return output;
        }
        #region Private Methods 

        /// <summary>
        /// Pages dataSetCC, sends each page to the remote service with retries, appends every
        /// returned row to a single output data set and converts each row into a model chosen by
        /// tipoDataSet. dataSetCCOut stays null until the first page succeeds, then takes that
        /// page's schema. timeStampRichiestaCCOut holds the value from the most recent service
        /// call.
        /// </summary>
        private List<ICCmodel> GeneraListaModelliDaDataSet(int numeroTentativi, int numeroMassimoTentativi, string endpointUrl, DataSet dataSetCC, DataSetEnum tipoDataSet, out DataSet dataSetCCOut, out DateTime timeStampRichiestaCCOut, string password)
        {
            Root.Logger.ScriviLogDebug($"Genero lista in base al modello del dataset");
            // Both out parameters are assigned before any work so the caller gets null and
            // MinValue if no page result is used.
            dataSetCCOut = null;
            timeStampRichiestaCCOut = DateTime.MinValue;
            var result = new List<ICCmodel>();


            Root.Logger.ScriviLogInformativo($"Inizio download caratteristiche contributive - tentativo: {numeroTentativi} maxtentativi: {numeroMassimoTentativi}");

            // Recupero parametri endpoint
            var configurazioni = Root.ApplicazioneData.LetturaImpostazioniApplicazione(password);

            // Imposto i tentativi massimi facendoli restituire dagli endopoints
            if (configurazioni != null)
                numeroMassimoTentativi = configurazioni.Retry;

            // Paginazione chiamate servizio
            foreach (var dataSet in DivisioneDataSet(dataSetCC, configurazioni?.Paginazione ?? 50))
            {
                // Pages come from DivisioneDataSet using the configured Paginazione, or 50 rows
                // when settings are missing. With zero input rows, one empty page is still sent.
                // Each page restarts its count from numeroTentativi, so the budget is per page:
                // with numeroTentativi 1 and Retry 3, every page gets up to three calls.
                int tentativi = numeroTentativi;
                while (tentativi <= numeroMassimoTentativi)
                {
                    // Chiamata servizio
                    var dataSetCCPagina = Root.RisorseInternetHttpData.LeggiDatiDaServizioConDataSet(dataSet, endpointUrl, configurazioni, tipoDataSet, out timeStampRichiestaCCOut);

                    // Se restituito null non resituisce comnque eccezione ma richiamo il servizio
                    if (dataSetCCPagina == null)
                    {
                        // A null page counts as a failed attempt, and the same page is sent again
                        // on the next pass.
                        tentativi++;
                        continue;
                    }

                    // Conversione
                    var listaRighe = dataSetCCPagina.Tables[0].Rows;

                    // Clone copies tables and columns without rows, so the first successful page
                    // supplies the schema and rows arrive only through the loop below.
                    if (dataSetCCOut == null)
                        dataSetCCOut = dataSetCCPagina.Clone();

                    foreach (DataRow datarow in listaRighe)
                    {
                        ICCmodel modello = null;

                        // ItemArray copies the values into a new row, because a DataRow can belong
                        // to only one table.
                        dataSetCCOut.Tables[0].Rows.Add(datarow.ItemArray);
                        // The converter is chosen per row from tipoDataSet.
                        switch (tipoDataSet)
                        {
                            case DataSetEnum.PosAgri:
                                modello = Root.CaratteristicheContributiveData.ConvertiInModelloPosAgri(datarow);
                                break;
                            case DataSetEnum.PosSportSpet:
                                modello = Root.CaratteristicheContributiveData.ConvertiInModelloPosSportSpet(datarow);
                                break;
                        }

                        result.Add(modello);
                    }
                    // A successful page leaves the retry loop after its rows are added, and the
                    // next page is then drawn from the iterator.
                    break;
                }
                // Once a page exhausts its attempts, the remaining pages are skipped, while the
                // rows gathered so far are still returned.
                if (tentativi > numeroMassimoTentativi)
                {
                    Root.Logger.ScriviLogErrore("Numero massimo tentativi di recupero caratteristiche contributive raggiunto");
                    break;
                }
            }
            // This message is written on every exit, including after the attempt limit was
            // reached.
            Root.Logger.ScriviLogDebug("Lettura del dataset di CC PosSportSpet avvenuta con successo");
            return result;
        }

        /// <summary>
        /// Splits the rows of the first table into pages, each a schema clone holding copies of the
        /// rows. This is a lazy iterator: nothing runs, including the logging, until the caller
        /// enumerates it. The page size must be positive, because every row evaluates
        /// (i + 1) % paginazione.
        /// </summary>
        private static IEnumerable<DataSet> DivisioneDataSet(DataSet dataSetCC, int paginazione)
        {
            Root.Logger.ScriviLogDebug("Divido il dataset per chiamata paginata di PosAgri");
            {
                // Clone gives an empty data set with the same tables and columns, so each page
                // starts with no rows.
                DataSet singleDataset = dataSetCC.Clone();

                for (int i = 0; i < dataSetCC.Tables[0].Rows.Count; i++)
                {
                    singleDataset.Tables[0].Rows.Add(dataSetCC.Tables[0].Rows[i].ItemArray);
                    // A page is emitted after every paginazione rows, except after the last row,
                    // which goes to the final page. With a page size of 100 and 250 rows, the pages
                    // hold rows 0–99, 100–199 and 200–249.
                    if ((i + 1) % paginazione != 0 || i + 1 == dataSetCC.Tables[0].Rows.Count) continue;
                    yield return singleDataset;
                    // A fresh clone is started after each yield because the yielded page now
                    // belongs to the caller. Reusing it would keep appending rows to a page
                    // already handed out.
                    singleDataset = dataSetCC.Clone();
                }

                Root.Logger.ScriviLogDebug("Fine divisione del dataset per chiamata paginata di PosAgri");
                // The remaining rows are emitted as the final page, empty only when there are
                // no input rows.
                yield return singleDataset;
            }
        }
        #endregion
    }
}
