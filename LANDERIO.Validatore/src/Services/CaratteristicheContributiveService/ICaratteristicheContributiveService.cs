/*
 * Declares the service over CC records. It covers extraction, reading, Arricchimento and CSV
 * export steps with one Input and one Output type per method. PosAgri and PosSportSpet reads and
 * Arricchimento calls also take their own IO types.
 */
using LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService;

internal interface ICaratteristicheContributiveService
{
    EstrazioneMatricoleEmensOutput EstrazioneMatricoleEmens(EstrazioneMatricoleEmensInput input);
    EstrazioneMatricolePosContributiveOutput EstrazioneMatricolePosContributive(EstrazioneMatricolePosContributiveInput input);
    EstrazioneMatricolePosSportSpetOutput EstrazioneMatricolePosSportSpet(EstrazioneMatricolePosSportSpetInput input);
    /// <summary>
    /// The parameter is named inputService here and on the PosAgri and PosSportSpet Arricchimento
    /// methods, so named arguments must use that name.
    /// </summary>
    EstrazioneAziendePosPaOutput EstrazioneAziendePosPa(EstrazioneAziendePosPaInput inputService);
    EstrazioneMatricolePosAgriOutput EstrazioneMatricolePosAgri(EstrazioneMatricolePosAgriInput inputService);
    LetturaCCEmensOutput LetturaCCEmens(LetturaCCEmensInput input);
    LetturaCCPosContributiveOutput LetturaCCPosContributive(LetturaCCPosContributiveInput input);
    LetturaCCPosAgriOutput LetturaCCPosAgri(LetturaCCPosAgriInput input);
    LetturaCCPosSportSpetOutput LetturaCCPosSportSpet(LetturaCCPosSportSpetInput input);
    LetturaVerificaTrasmissibilitaPosPaOutput LetturaVerificaTrasmissibilitaPosPa(LetturaVerificaTrasmissibilitaPosPaInput input);
    LetturaCCPosPaOutput LetturaCCPosPa(LetturaCCPosPaInput input);
    /// <summary>
    /// The method name drops CC while its IO types keep it, so searching by either name alone
    /// misses the other.
    /// </summary>
    ArricchimentoCCEmensOutput ArricchimentoEmens(ArricchimentoCCEmensInput input);
    ArricchimentoCCPosContributiveOutput ArricchimentoCCPosContributive(ArricchimentoCCPosContributiveInput input);
    ArricchimentoCCPosAgriOutput ArricchimentoCCPosAgri(ArricchimentoCCPosAgriInput inputService);
    ArricchimentoCCPosSportSpetOutput ArricchimentoCCPosSportSpet(ArricchimentoCCPosSportSpetInput inputService);
    ArricchimentoCCPosPaOutput ArricchimentoCCPosPa(ArricchimentoCCPosPaInput input);
    EsportazioneCsvCCEmensOutput EsportazioneCsvCCEmens(EsportazioneCsvCCEmensInput input);
    EsportazioneCsvCCPosAgriOutput EsportazioneCsvCCPosAgri(EsportazioneCsvCCPosAgriInput input);
    EsportazioneCsvCCPosContributiveOutput EsportazioneCsvCCPosContributive(EsportazioneCsvCCPosContributiveInput input);
    EsportazioneCsvCCPosSportSpetOutput EsportazioneCsvCCPosSportSpet(EsportazioneCsvCCPosSportSpetInput input);
}
