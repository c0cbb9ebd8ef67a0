/*
 * Declares environment operations over paths, a password and XML text; FlagModel is produced from
 * an xmlFile string, accepted for persistence, and returned again by a parameterless read.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Data.SQLite;

internal interface IDataAmbiente
{
    ConfigurazioniModel PreparazioneAmbienteDiLavoro(string percorsoApplicazioneBase, string password);
    void PuliziaElaborazioniPrecedenti(string currentPath);
    void ControllaNamespace(string xmlInput);
    FlagModel DeterminazioneFlussoDenunce(string xmlFile);
    bool PersistenzaFlussoDenunce(FlagModel result);
    FlagModel LetturaFlussoDenunce();
    void EliminazioneTabellaCC();
}
