/*
 * Applies stored forcing requests to a new processing result. A Forzatura holds, for one file
 * name, the control version and the extended-check errors of an earlier run. GestisciForzatura
 * matches it to an EsitoElaborazione by name and forces each severity "2" error that the request
 * also lists. It reports through Interface messages and through the shared
 * Interface.Ambiente.RitornoProgramma. Interface is not serialized and must be assigned before
 * GestisciForzatura runs.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LANDERIO.ValidatoreAuto.Commons;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[DataContract(Namespace = "")]
public class Forzatura
{
    [DataMember, XmlAttribute]
    public EsitiForzatura Esito { get; set; }

    [DataMember, XmlAttribute]
    public string NomeFile { get; set; }

    [DataMember]
    public string VersCtrlPrimaEsecuzione { get; set; }

    [DataMember]
    public LogVal EsitoControlliEstesi { get; set; }
}

[CollectionDataContract]
public class ForzaturaElaborazioni : List<Forzatura>
{
    [XmlIgnore]
    public UniEMensIndivAutoInterface Interface { get; set; }

    /// <summary>
    /// Returns true only when four things hold: a request exists for ee.NomeFile, the control
    /// versions match, RitornoProgramma is not Errori after the loop, and the forced count equals
    /// the number of all extended errors. On every other path it only logs, possibly sets Avvisi,
    /// and returns false.
    /// </summary>
    public bool GestisciForzatura(EsitoElaborazione ee)
    {
        bool _result = false;
        // File names match ignoring case. No match is treated as a first run: it is logged as
        // Info, false is returned and Esito is not touched.
        Forzatura _forzaturaTrovata = this.Find(f => f.NomeFile.Equals(ee.NomeFile, StringComparison.InvariantCultureIgnoreCase));
        if (_forzaturaTrovata != null)
        {
            // The stored errors are compared only when both runs used the same control version;
            // otherwise a warning is logged and RitornoProgramma becomes Avvisi.
            if (_forzaturaTrovata.VersCtrlPrimaEsecuzione == ee.VersCtrl)
            {
                // Esito starts as NonEseguita here and becomes Eseguita after the first successful
                // Forza.
                _forzaturaTrovata.Esito = EsitiForzatura.NonEseguita;
                // This counter counts successful Forza calls but is compared with the total error
                // count, not only the gravita "2" errors. For example, three errors, two of them
                // gravita "2" and both forced, give 2 against 3 and a false result.
                int _errCancellabili = 0;
                // Ricerchiamo tutti i codici errore da forzare riportati nell'esito dell'elaborazione
                ee.EsitoControlliEstesi.CodiciErroriForzati.Clear();
                // Only errors with gravita "2" are examined. CodiciErroriForzati was cleared just
                // above, so repeated calls on the same ee do not pile up codes.
                ee.EsitoControlliEstesi.Errori.FindAll(ea => ea.gravita == "2").ForEach((erroreAttuale) => {
                    // Estraggo il codice errore dalle chiavi riportate in ciascun errore eventualmente presente nell'esito dell'elaborazione (campo "Cod. Errore")
                    LogValChiave chiaveTrovata = erroreAttuale.Chiavi.FirstOrDefault(c => c.valore.Equals("Cod. Errore"));
                    string codiceErrore = string.Empty;
                    // An error with no "Cod. Errore" key cannot be forced and sets
                    // RitornoProgramma to Avvisi.
                    if (chiaveTrovata != null) {
                        codiceErrore = chiaveTrovata.Value;
                        // The error must also appear in the request's own
                        // EsitoControlliEstesi.Errori, compared with the error type's Equals.
                        if (_forzaturaTrovata.EsitoControlliEstesi.Errori.Exists(e => e.Equals(erroreAttuale)))
                        {
                            // Posso forzare questo errore: cancellalo
                            Interface.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, string.Format("La richiesta di forzatura errori per il file \"{0}\" contiene le informazioni corrette per forzare un errore di tipo {1} riscontrato durante l'elaborazione corrente: si procede dunque alla sua forzatura (chiave errore: {2}).", ee.NomeFile, erroreAttuale.TipoDenuncia, erroreAttuale.ChiaveDenuncia));
                            // A successful Forza counts the error and records its code only once,
                            // even when several errors share that code. A failed Forza sets
                            // RitornoProgramma to Errori.
                            if (erroreAttuale.Forza(Interface, codiceErrore)) {
                                _errCancellabili++;
                                if (!ee.EsitoControlliEstesi.CodiciErroriForzati.Contains(codiceErrore)) {
                                    ee.EsitoControlliEstesi.CodiciErroriForzati.Add(codiceErrore);
                                }
                                _forzaturaTrovata.Esito = EsitiForzatura.Eseguita;
                            }
                            else {
                                Interface.Ambiente.RitornoProgramma = RitorniProgramma.Errori;
                            }
                        }
                        else
                        {
                            Interface.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, string.Format("La richiesta di forzatura errori per il file \"{0}\" non contiene le informazioni esatte relative ad uno degli errori di tipologia {1} riscontrati durante l'elaborazione corrente (chiave errore: {2}): ripetere l'elaborazione di questo file riportando gli errori da forzare nella sezione <ForzaturaElaborazioni>.", ee.NomeFile, erroreAttuale.TipoDenuncia, erroreAttuale.ChiaveDenuncia));
                            Interface.Ambiente.RitornoProgramma = RitorniProgramma.Avvisi;
                        }
                    }
                    else {
                        Interface.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, string.Format("La richiesta di forzatura errori per il file \"{0}\" non può essere soddisfatta a causa della mancanza dell'informazione sul Codice Errore da parte della precedente esecuzione dei Controlli pubblicati da LANDERIO (versione: {1}). Ripetere l'elaborazione di questo file riportando l'esito dell'elaborazione nella sezione <ForzaturaElaborazioni>.", ee.NomeFile, ee.VersCtrl));
                        Interface.Ambiente.RitornoProgramma = RitorniProgramma.Avvisi;
                    }
                });
                // Il risultato è OK se nessuno errore risulta ancora presente e la forzatura non è andata male
                _result = (Interface.Ambiente.RitornoProgramma != RitorniProgramma.Errori) && (_errCancellabili == ee.EsitoControlliEstesi.Errori.Count);
            }
            else
            {
                Interface.AddMessaggioConTimestamp(GravitaMessaggio.Attenzione, false, string.Format("La richiesta di forzatura errori per il file \"{0}\" non può essere soddisfatta a causa della variazione della versione dei Controlli pubblicati da LANDERIO (versione precedente: {1}, versione attuale: {2}). Ripetere l'elaborazione di questo file riportando l'esito dell'elaborazione nella sezione <ForzaturaElaborazioni>.", ee.NomeFile, _forzaturaTrovata.VersCtrlPrimaEsecuzione, ee.VersCtrl));
                Interface.Ambiente.RitornoProgramma = RitorniProgramma.Avvisi;
            }
        }
        else
        {
            Interface.AddMessaggioConTimestamp(GravitaMessaggio.Info, false, string.Format("Nessuna richiesta di forzatura errori rilevata per il file \"{0}\": si assume, per esso, la prima esecuzione.", ee.NomeFile));
        }

        return _result;
    }
}
