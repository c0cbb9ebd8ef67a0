/*
 * Declares the controls service with one Input and one Output type per step.
 * EsportazioneExcelErrori uses EsportazioneErroriInput and EsportazioneErroriOutput, whose names
 * omit Excel.
 */
using LANDERIO.Validatore.Services.ControlliService.IO;

namespace LANDERIO.Validatore.Services.ControlliService;

internal interface IControlliService
{
    TrasformazioneTCTLOutput TrasformazioneTCTL(TrasformazioneTCTLInput input);
    ValidazioneSchemaINOutput ValidazioneSchemaIN(ValidazioneSchemaINInput input);
    VerificaControlliEstesiOutput VerificaControlliEstesi(VerificaControlliEstesiInput input);
    LetturaErroriSemanticiOutput LetturaErroriSemantici(LetturaErroriSemanticiInput input);
    ForzaturaErroriSemanticiOutput ForzaturaErroriSemantici(ForzaturaErroriSemanticiInput input);
    EsportazioneErroriOutput EsportazioneExcelErrori(EsportazioneErroriInput input);
}
