/*
 * Declares the TracciatoService contract: four operations, each taking its own input object and
 * returning its own output object.
 */
using LANDERIO.Validatore.Services.TracciatoService.IO;

namespace LANDERIO.Validatore.Services.TracciatoService
{
    public interface ITracciatoService
    {
        public LetturaParametriTracciatiOutput LetturaParametriTracciati(LetturaParametriTracciatiInput input);
        public LetturaDatiAziendaTracciatoOutput LetturaDatiAziendaTracciato(LetturaDatiAziendaTracciatoInput input);
        /// <summary>
        /// Returns CodificaTracciatiPerCreazioneFileOutput, whose name lacks the method's Dati
        /// suffix; implementers must match these type names exactly.
        /// </summary>
        public CodificaTracciatiPerCreazioneFileOutput CodificaTracciatiPerCreazioneFileDati(CodificaTracciatiPerCreazioneFileDatiInput input);
        public CodificaTracciatiPerCreazioneFileDettaglioOutput CodificaTracciatiPerCreazioneFileDettaglioDati(CodificaTracciatiPerCreazioneFileDettaglioDatiInput input);
    }
}
