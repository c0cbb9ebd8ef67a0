/*
 * MatricolaEsatta gives false for any string, and MatricolaValidata gives an empty string.
 */
namespace LANDERIO.Validatore.FENVIRIO
{
    public class Matricola
    {
        public bool MatricolaEsatta(string sMatr)
        {
            return false;
        }

        public string MatricolaValidata
        {
            get { return ""; }
        }
    }
}
