/*
 * Declares the receipt service as twelve steps, each taking one Input type and returning one
 * Output type from the IO namespace. Implementations and callers exchange all data through those
 * types.
 */
using LANDERIO.Validatore.Services.RicevutaService.IO;

namespace LANDERIO.Validatore.Services.RicevutaService;

internal interface IRicevutaService
{
    EsecuzioneReplaceOutput EsecuzioneReplace(EsecuzioneReplaceInput input);
    GenerazioneEnvelopeOutput GenerazioneEnvelope(GenerazioneEnvelopeInput input);
    ValidazioneEnvelopeOutput ValidazioneEnvelope(ValidazioneEnvelopeInput input);
    AggiuntaContatoriOutput AggiuntaContatori(AggiuntaContatoriInput input);
    NormalizzazioneOutput Normalizzazione(NormalizzazioneInput input);
    ValidazioneSchemaOUTOutput ValidazioneSchemaOUT(ValidazioneSchemaOUTInput input);
    AggiuntaErroriControlliEstesiOutput AggiuntaErroriControlliEstesi(AggiuntaErroriControlliEstesiInput input);
    AggiuntaNamespacesOutput AggiuntaNamespaces(AggiuntaNamespacesInput input);
    CompressioneFileElaboratoOutput CompressioneFileElaborato(CompressioneFileElaboratoInput input);
    ArricchimentoRicevutaOutput ArricchimentoRicevuta(ArricchimentoRicevutaInput input);
    CodificaRicevutaOutput CodificaRicevuta(CodificaRicevutaInput input);
    /// <summary>
    /// SalvataggioRicevuta uses SalvaRicevutaInput and SalvaRicevutaOutput, so its IO type names
    /// differ from the method name.
    /// </summary>
    SalvaRicevutaOutput SalvataggioRicevuta(SalvaRicevutaInput input);
}
