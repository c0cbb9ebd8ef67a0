/*
 * Converts the public-sector check response (CCPubblicoResponse) into a list of rows plus a list
 * of anomalies. Esito mirrors res.success; when it is false, both lists stay empty and nothing
 * else is read. When it is true, three independent steps run in order: rows are rebuilt from the
 * request or the error rows when errors came back with no data, each company and its ente/sede
 * records are mapped from dati, and each anomaly is mapped into Errori. Any exception is logged
 * and rethrown, so a caller never receives a half-built response.
 */
using System;
using System.Collections.Generic;
using LANDERIO.Validatore.Entities;
using ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Business
{
    public class CCPosPaResponseModel
    {
        /// <summary>
        /// Rows in mapping order: any rows rebuilt from errors come first, then each company
        /// directly followed by its ente/sede rows.
        /// </summary>
        public List<CCPosPaModel> CCPosPa { get; set; }
        /// <summary>
        /// Filled only from res.anomalie; entries of res.errori become rows in CCPosPa, not entries
        /// here.
        /// </summary>
        public List<CCPosPaErrorModel> Errori { get; set; }
        public bool Esito { get; set; }

        public static CCPosPaResponseModel MapCCPosPaResponseModel(CCPubblicoResponse res)
        {
            // Both lists are created before anything is read, so callers always get non-null
            // lists, even when success is false or dati is null.
            CCPosPaResponseModel response = new CCPosPaResponseModel
            {
                CCPosPa = new List<CCPosPaModel>(),
                Errori = new List<CCPosPaErrorModel>(),
                Esito = res.success
            };
            try
            {
                // Se lo status code è 200 la richiesta è andata a buon fine:
                // - gli errori dovrebbero essere sempre previsti perciò la loro mappatura va fatta sempre (senza condizioni)
                // - i dati potrebbero essere assenti: nel caso in cui l'utente non abbia consenso l'array dei dati è null
                if (res.success == true)
                {
                    // Se ci sono errori
                    if (res.errori != null && res.errori.Length > 0 && (res.dati == null || res.dati.Length == 0))
                    {
                        // The request type is read from the first error only. It decides whether
                        // one row is rebuilt from the request or one row is mapped per error. The
                        // block runs only when errors exist and dati is null or empty; if both are
                        // present, the errors are ignored and only the data is mapped.
                        info.infoRichiesta richiesta = res.errori[0].richiesta;
                        switch (richiesta.tipoRichiesta)
                        {
                            // COD_FISC yields a single AziendaIstituto row from the request's
                            // fiscal code, ng and class, however many errors came back.
                            case "COD_FISC":
                                response.CCPosPa.Add(new CCPosPaModel
                                {
                                    TipoCC = TipiCC.AziendaIstituto,
                                    AnnoMeseDenuncia = null,
                                    CFAzienda = richiesta.codiceFiscale,
                                    PRGAzienda = null,
                                    DataSistema = null,
                                    TipoEnte = null,
                                    NatGiur = richiesta.ng,
                                    DescNaturaGiuridica = null,
                                    Classificazione = richiesta.@class,
                                    DescClassificazione = null,
                                    Controlli = null
                                });
                                break;
                            // COD_MESE yields a single AziendaAzienda row. AnnoMeseDenuncia joins
                            // anno and mese with no separator, so a four-character year and a
                            // two-character month give a six-character value.
                            case "COD_MESE":
                                response.CCPosPa.Add(new CCPosPaModel
                                {
                                    TipoCC = TipiCC.AziendaAzienda,
                                    AnnoMeseDenuncia = $"{richiesta.anno}{richiesta.mese}",
                                    CFAzienda = richiesta.codiceFiscale,
                                    PRGAzienda = richiesta.progressivoAzienda,
                                    DataSistema = null,
                                    TipoEnte = null,
                                    NatGiur = null,
                                    DescNaturaGiuridica = null,
                                    Classificazione = null,
                                    DescClassificazione = null,
                                    Controlli = null
                                });
                                break;
                            default:
                                // Per ogni errore trovato:
                                // - valorizzo il CCPosPaModel con quanto specificato nell'oggetto info.infoRichiesta
                                // - mappo le informazioni passate mediante il CCPosPaErrorModel
                                for (int i = 0; i < res.errori.Length; i++)
                                {
                                    EsitoCCPubblicoRow err = res.errori[i];
                                    // Each error's tipoRef tells how to read its generic ref
                                    // fields. An unrecognised tipoRef produces no row.
                                    switch (err.tipoRef)
                                    {
                                        case "PubblicoAzienda":
                                            // ref1 and ref2 are joined into the month value, ref3
                                            // is the CF and ref4 the PRG. Interpolating ref5 turns
                                            // a null into an empty string rather than null.
                                            CCPosPaModel ccPosPaAzienda = new CCPosPaModel
                                            {
                                                TipoCC = TipiCC.AziendaAzienda,
                                                AnnoMeseDenuncia = $"{err.ref1}{err.ref2}",
                                                CFAzienda = err.ref3,
                                                PRGAzienda = err.ref4,
                                                DataSistema = null,
                                                TipoEnte = null,
                                                NatGiur = null,
                                                DescNaturaGiuridica = null,
                                                Classificazione = $"{err.ref5}",
                                                DescClassificazione = null,
                                                Controlli = null
                                            };
                                            response.CCPosPa.Add(ccPosPaAzienda);
                                            break;
                                        case "PubblicoEnteSede":
                                            // The ente/sede refs are interleaved: ref5 and ref7
                                            // are the appartenenza CF and PRG, while ref6 and ref8
                                            // are the sede servizio CF and PRG. Classificazione
                                            // joins ref10 to ref12 with " - ", so three nulls give
                                            // " -  - ".
                                            CCPosPaModel ccPosPaEnte = new CCPosPaModel
                                            {
                                                TipoCC = TipiCC.EnteSede,
                                                AnnoMeseDenuncia = $"{err.ref1}{err.ref2}",
                                                CFAzienda = err.ref3,
                                                PRGAzienda = err.ref4,
                                                CFAziendaEnteApp = err.ref5,
                                                PRGAziendaEnteApp = err.ref7,
                                                CFAziendaSedeSrv = err.ref6,
                                                PRGAziendaSedeSrv = err.ref8,
                                                DataSistema = null,
                                                TipoEnte = null,
                                                NatGiur = err.ref9,
                                                DescNaturaGiuridica = null,
                                                Classificazione = $"{err.ref10} - {err.ref11} - {err.ref12}",
                                                DescClassificazione = null,
                                                Controlli = null
                                            };
                                            response.CCPosPa.Add(ccPosPaEnte);
                                            break;
                                        case "PubblicoCFPRG":
                                            // There is no month here. ref1 to ref4 are copied as
                                            // they are into CF, PRG, NatGiur and Classificazione,
                                            // so a null stays null, unlike the interpolated fields
                                            // above.
                                            CCPosPaModel ccPosPaCFPRG = new CCPosPaModel
                                            {
                                                TipoCC = TipiCC.AziendaIstituto,
                                                AnnoMeseDenuncia = null,
                                                CFAzienda = err.ref1,
                                                PRGAzienda = err.ref2,
                                                DataSistema = null,
                                                TipoEnte = null,
                                                NatGiur = err.ref3,
                                                DescNaturaGiuridica = null,
                                                Classificazione = err.ref4,
                                                DescClassificazione = null,
                                                Controlli = null
                                            };
                                            response.CCPosPa.Add(ccPosPaCFPRG);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                        }
                        
                    }

                    // Se ci sono dati
                    if (res.dati != null)
                    {
                        // This step runs whenever dati is non-null, independently of the error
                        // step above. An empty array adds nothing.
                        o_azienda[] aziende = res.dati;
                        for (int i = 0; i < aziende.Length; i++)
                        {
                            CCPosPaModel azienda = CCPosPaModel.MapCCPosPaModel(aziende[i]);
                            response.CCPosPa.Add(azienda);
                            // A company whose ArrayOfEnteSede is null or empty contributes only
                            // its own row.
                            o_ente_sede[] enti = aziende[i].ArrayOfEnteSede;
                            if (enti!= null && enti.Length > 0)
                            {
                                for (int j = 0; j < enti.Length; j++)
                                {
                                    // The parent's CF, month and PRG are passed in so each
                                    // ente/sede row is keyed to the company it came from.
                                    CCPosPaModel ente = CCPosPaModel.MapCCPosPaEnteSedeModel(aziende[i].CFAzienda, aziende[i].AnnoMeseDenuncia, aziende[i].PRGAZIENDA, enti[j]);
                                    response.CCPosPa.Add(ente);
                                }
                            }
                        }
                    }

                    // Se ci sono delle anomalie
                    if (res.anomalie != null)
                    {
                        // Each anomaly becomes one CCPosPaErrorModel, in array order, whether or
                        // not rows were added above.
                        CCRigaErrore[] err = res.anomalie;
                        for (int i = 0; i < err.Length; i++)
                        {
                            CCPosPaErrorModel errModel = CCPosPaErrorModel.MapCCPosPaErrorModel(err[i]);
                            response.Errori.Add(errModel);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged under this class's name, then rethrown with throw; so the
                // original stack trace is kept. The partly filled response is dropped.
                LogHandler.ErrorLogging("CCPosPaResponseModel", e);
                throw;
            }
            // When success is false, execution arrives here directly, with Esito false and both
            // lists empty.
            return response;
        }
    }
}
