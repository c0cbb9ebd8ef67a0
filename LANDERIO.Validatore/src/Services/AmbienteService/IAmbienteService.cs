/*
 * Declares the environment service. Every method takes one dedicated Input type and returns a
 * matching Output type from the IO namespace, so extra data travels by changing those types rather
 * than the method signatures.
 */
using LANDERIO.Validatore.Services.AmbienteService.IO;

namespace LANDERIO.Validatore.Services.AmbienteService;

internal interface IAmbienteService
{
    PreparazioneAmbienteDiLavoroOutput PreparazioneAmbienteDiLavoro(PreparazioneAmbienteDiLavoroInput input);
    AvvioFlussoDiElaborazioneOutput AvvioFlussoDiElaborazione(AvvioFlussoDiElaborazioneInput input);
    PuliziaElaborazioniPrecedentiOutput PuliziaElaborazioniPrecedenti(PuliziaElaborazioniPrecedentiInput input);
    DeterminazioneFlussoDenunceOutput DeterminazioneFlussoDenunce(DeterminazioneFlussoDenunceInput input);
    LetturaFlussoDenunceOutput LetturaFlussoDenunce(LetturaFlussoDenunceInput input);
    ScaricaControlliOutput ScaricaControlli(ScaricaControlliInput input);
    /// <summary>
    /// Declared alongside ScaricaControlli but with separate IO types, so the two calls can carry
    /// different data.
    /// </summary>
    ScaricaControlliDaServizioOutput ScaricaControlliDaServizio(ScaricaControlliDaServizioInput input);
    EstrazioneControlliOutput EstrazioneControlli(EstrazioneControlliInput input);
    EstrazioneControlliDaServizioOutput EstrazioneControlliDaServizio(EstrazioneControlliDaServizioInput input);
    AnalisiEOttimizzazioneFilesOutput AnalisiEOttimizzazioneFiles(AnalisiEOttimizzazioneFilesInput input);
}
