/*
 * Each public method runs one step of the semantic checks. It logs the step, hands the work to
 * ControlliSemanticiBusiness (LetturaErroriSemantici persists through Root.ErroriControlliData
 * instead), and copies the result into a matching output object from the IO namespace. The shared
 * state is Root.Logger: almost every check first reads Root.Logger.Issues.ThereAreBlockingIssues.
 * So once a blocking issue is recorded, by a business call or by an earlier step, later work is
 * skipped or its "no value" error is not logged again. Failures are reported through the logger
 * rather than by exceptions; the input classes throw only for missing arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Services.ControlliService.IO;
using Microsoft.Data.Sqlite;

namespace LANDERIO.Validatore.Services.ControlliService
{
    public class ControlliService : IControlliService
    {
        /// <summary>
        /// Runs the stylesheet transformation of the input XML in the business layer and returns
        /// its result string in OutputTCTLFile as it comes, even when empty.
        /// </summary>
        public TrasformazioneTCTLOutput TrasformazioneTCTL(TrasformazioneTCTLInput input)
        {
            TrasformazioneTCTLOutput output = new TrasformazioneTCTLOutput();
            Root.Logger.ScriviLogDebug("Trasformazione TCTL");
            output.OutputTCTLFile = ControlliSemanticiBusiness.TrasformazioneTCTL(input.XmlFileInput, input.Stylesheet, input.ScriptDLL, input.XmlFileOutput, input.RuntimeDLLNamespace);
            // The error is logged only when no blocking issue is recorded yet, so a failure
            // already reported inside the business call is not reported twice; null, empty and
            // whitespace all count as no result.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(output.OutputTCTLFile))
            {
                Root.Logger.ScriviLogErrore("La trasformazione TCTL non ha restituito alcun valore");
            }
            return output;
        }

        public ValidazioneSchemaINOutput ValidazioneSchemaIN(ValidazioneSchemaINInput input)
        {
            Root.Logger.ScriviLogInformativo("Validazione in base allo schema XML LANDERIO");
            var output = new ValidazioneSchemaINOutput();
            output.EsitoValidazione = ControlliSemanticiBusiness.ValidazioneSchemaIn(input.XmlInput_TCTL, input.XSDFile);
            // Only null counts as a missing result; an empty ValidazioneModel list passes this
            // check.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.EsitoValidazione == null)
            {
                Root.Logger.ScriviLogErrore("La validazione dello schema non ha restituito alcun valore");

            }
            return output;
        }

        public VerificaControlliEstesiOutput VerificaControlliEstesi(VerificaControlliEstesiInput input)
        {
            VerificaControlliEstesiOutput output = new VerificaControlliEstesiOutput();
            Root.Logger.ScriviLogInformativo($"Verifica controlli estesi - {input.CCFile}");
            // The CC file, LogVal file, the three assembly arguments, stylesheet and paths go
            // straight to the business layer; the string it returns becomes LogValFile.
            output.LogValFile = ControlliSemanticiBusiness.VerificaControlliEstesi(input.CCFile, input.LogVal, input.EmployeeDLL, input.XSLTRuntimeDLL , input.ScriptDLL, input.Stylesheet, input.IndexPath, input.CurrentPath);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(output.LogValFile))
            {
                Root.Logger.ScriviLogErrore("La verifica controlli estesi non ha restituito alcun valore");
            }
            // Runs on every path after the result check, including when blocking issues exist.
            Root.Logger.ScriviExtXSLT();
            return output;
        }

        /// <summary>
        /// A variant of LetturaErroriSemantici that persists through ControlliSemanticiBusiness and
        /// sets its flags in sequential steps. For a null or empty array, ListaErrori becomes null
        /// and OperazioneEseguita true, and nothing is persisted. Because OperazioneEseguita is
        /// then true, the view-model step below still runs on that array and its result replaces
        /// ListaErrori.
        /// </summary>
        public LetturaErroriSemanticiOutput LetturaErroriSemantici2(LetturaErroriSemanticiInput input)
        {
            LetturaErroriSemanticiOutput output = new LetturaErroriSemanticiOutput();
            
            Root.Logger.ScriviLogInformativo("Lettura errori semantici");
            ElaborazioneErrore[] elaborazioneErrori = ControlliSemanticiBusiness.DeserializzaErroriSemantici(input.LogValFile);
            if (!Root.Logger.Issues.ThereAreBlockingIssues && (elaborazioneErrori == null || (elaborazioneErrori != null && elaborazioneErrori.Count() == 0)))
            {
                output.ListaErrori = null;
                output.OperazioneEseguita = true;
            }
            if (!Root.Logger.Issues.ThereAreBlockingIssues && elaborazioneErrori != null && elaborazioneErrori.Length > 0)
            {
                List<ErroriControlliModel> erroriControlliModelList = ErroriControlliModel.Map(elaborazioneErrori);
                if (!Root.Logger.Issues.ThereAreBlockingIssues && erroriControlliModelList != null)
                {
                    output.OperazioneEseguita = ControlliSemanticiBusiness.PersistenzaErroriSemantici(erroriControlliModelList);
                }
            }
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !output.OperazioneEseguita)
            {
                Root.Logger.ScriviLogErrore("La persistenza errori semantici non è anadata a buon fine");
            }
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.OperazioneEseguita)
            {
                output.ListaErrori = ErroriControlliViewModel.Map(elaborazioneErrori);
                if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ListaErrori != null)
                {
                    output.OperazioneEseguita = output.ListaErrori != null;
                }
            }
            if (!Root.Logger.Issues.ThereAreBlockingIssues && !output.OperazioneEseguita)
            {
                Root.Logger.ScriviLogErrore("La lettura errori semantici non ha restituito alcun valore");
            }
            return output;
        }

        /// <summary>
        /// Deserializes the LogVal file into ElaborazioneErrore items and maps them to
        /// ErroriControlliModel for persistence through Root.ErroriControlliData. It then maps the
        /// same array to view models for ListaErrori. If a blocking issue already exists on entry,
        /// everything inside is skipped, and the caller gets OperazioneEseguita false and the empty
        /// list from the output constructor.
        /// </summary>
        public LetturaErroriSemanticiOutput LetturaErroriSemantici(LetturaErroriSemanticiInput input)
        {
            LetturaErroriSemanticiOutput output = new LetturaErroriSemanticiOutput();

            Root.Logger.ScriviLogInformativo("Lettura errori semantici");
            ElaborazioneErrore[] elaborazioneErrori = ControlliSemanticiBusiness.DeserializzaErroriSemantici(input.LogValFile);
            if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                // A null array counts as success, with no errors and nothing persisted; an empty
                // but non-null array still goes through mapping and persistence.
                if (elaborazioneErrori == null)
                {
                    output.ListaErrori = null;
                    output.OperazioneEseguita = true;
                }
                else
                {
                    List<ErroriControlliModel> erroriControlliModelList = ErroriControlliModel.Map(elaborazioneErrori);
                    if (!Root.Logger.Issues.ThereAreBlockingIssues && erroriControlliModelList == null)
                    {
                        Root.Logger.ScriviLogErrore("La lettura errori semantici non ha restituito alcun valore");
                    }
                    else
                    {
                        output.OperazioneEseguita = Root.ErroriControlliData.PersistenzaErroriSemantici(erroriControlliModelList);
                    }
                    // If a blocking issue was raised during persistence, the else branch still
                    // runs and maps the errors for display, but the operation is not done.
                    if (!Root.Logger.Issues.ThereAreBlockingIssues && !output.OperazioneEseguita)
                    {
                        Root.Logger.ScriviLogErrore("La persistenza errori semantici non è anadata a buon fine");
                    }
                    else
                    {
                        // The view models come from the deserialized array, not from the persisted
                        // model list.
                        output.ListaErrori = ErroriControlliViewModel.Map(elaborazioneErrori);
                        if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ListaErrori == null)
                        {
                            output.OperazioneEseguita = false;
                            Root.Logger.ScriviLogErrore("La lettura errori semantici non ha restituito alcun valore");
                        }
                        else
                            output.OperazioneEseguita = !Root.Logger.Issues.ThereAreBlockingIssues;
                    }
                }
           }
            // Reports "fallita" whenever any blocking issue is recorded, including one from an
            // earlier step.
            Root.Logger.ScriviLogInformativo(string.Format("Lettura errori semantici {0}", Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita"));
            return output;
        }

        /// <summary>
        /// Reads the stored errors and decides from their Gravita values whether forcing may go
        /// ahead. For example, [1, 1] has no severe errors and only logs a warning. [1, 2, 3] is
        /// refused because of the 3, and [1, 2, 2] passes its two severity-2 items to forcing. Only
        /// that last case can set FileForzato.
        /// </summary>
        public ForzaturaErroriSemanticiOutput ForzaturaErroriSemantici(ForzaturaErroriSemanticiInput input)
        {
            Root.Logger.ScriviLogInformativo("Forzatura errori semantici");
            ForzaturaErroriSemanticiOutput output = new ForzaturaErroriSemanticiOutput();
            List<ErroriControlliModel> elaborazioneErrori = ControlliSemanticiBusiness.LetturaErroriSemantici();
            // Computed before the checks; it stays null when the read returns null, and the next
            // condition catches that case before Count is used.
            var elaborazioneErroriGravi = elaborazioneErrori != null ? elaborazioneErrori.Where(item => item.Gravita > 1).ToList() : null;
            // A null or empty read is reported as an error.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && (elaborazioneErrori == null || elaborazioneErrori.Count == 0))
            {
                Root.Logger.ScriviLogErrore("La lettura errori semantici non ha restituito alcun valore");
            }
            else if (!Root.Logger.Issues.ThereAreBlockingIssues)
            {
                //SE NELLE SEGNALAZIONI CI SONO MESSAGGI DI AVVISO (DIVERSI DALL'OK) O ERRORI, CONTINUO CON LA FORZATURA
                //SE FRA GUESTI CI SONO ERRORI DA FORZARE, EFFETTUO LA FORZATURA
                //SE GLI ERRORI NON DEVONO ESSERE FORZATI, STOPPO TUTTO
                if (elaborazioneErroriGravi.Count == 0)
                {
                    Root.Logger.ScriviLogWarning("Sono presenti avvisi non bloccanti");
                }
                else if (elaborazioneErroriGravi.Find(item => item.Gravita == 3) != null)
                {
                    Root.Logger.ScriviLogErrore("Non è possibile effettuare la forzatura. Sono presenti errori con gravtà 3");

                }
                else
                {
                    // Only the items with Gravita above 1 are forced, together with the zip folder
                    // path and the CC file.
                    output.FileForzato = ControlliSemanticiBusiness.ForzaturaErroriSemantici(elaborazioneErroriGravi, input.PercorsoCartellaZip, input.CCFile);
                    if (!Root.Logger.Issues.ThereAreBlockingIssues && string.IsNullOrWhiteSpace(output.FileForzato))
                    {
                        Root.Logger.ScriviLogErrore("La forzatura errori semantici non ha restituito alcun valore");
                    }
                }
            }
            return output;
        }

        public EsportazioneErroriOutput EsportazioneExcelErrori(EsportazioneErroriInput input)
        {
            Root.Logger.ScriviLogInformativo("Esportazione Excel errori");
            EsportazioneErroriOutput output = new EsportazioneErroriOutput();
            // A null result leaves File, Nome and Tipo null on the output and logs nothing.
            FileErrori fileErrori = ControlliSemanticiBusiness.EsportazioneExcelErrori(input.LogValFile);
            if (fileErrori != null)
            {
                output.File = fileErrori.File;
                output.Nome = fileErrori.Nome;
                output.Tipo = fileErrori.Tipo;
            }
            return output;
        }

        public EsportazioneErroriOutput EsportazionePDFErrori(EsportazioneErroriInput input)
        {
            Root.Logger.ScriviLogInformativo("Esportazione PDF errori");
            // Unlike the Excel export, InputFile is passed as well, and File, Nome and Tipo are
            // copied straight into a new output.
            FileErrori fileErrori = ControlliSemanticiBusiness.EsportazionePDFErrori(input.LogValFile, input.InputFile);

            return new EsportazioneErroriOutput() { File = fileErrori.File, Nome = fileErrori.Nome, Tipo = fileErrori.Tipo };
        }
    }
}
