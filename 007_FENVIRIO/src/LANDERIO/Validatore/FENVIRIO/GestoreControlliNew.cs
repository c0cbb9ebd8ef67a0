/*
 * Static pass-through that builds a new DBCodici on each call and returns its ValiditaCodiceNew
 * result, which is 0 for any input.
 */
namespace LANDERIO.Validatore.FENVIRIO
{
    using System.Text.Json;
    using LANDERIO.Validatore.ControlloUniEMens;

    public class GestoreControlliNew
    {
        public static int ValiditaCodice(string TipoCodice, string codice, string AnnoMese, string attributo = "")
        {
            return new DBCodici().ValiditaCodiceNew(TipoCodice, codice, AnnoMese, attributo);
        }
    }
}
