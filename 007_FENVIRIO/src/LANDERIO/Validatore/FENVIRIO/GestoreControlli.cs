/*
 * Forwards most checks to helpers and keeps no state between calls. The qualification and TipoLav
 * checks get an object from ControlContribuzioneFactory for the given type string. Dates go to a
 * new GestoreSettimane, and code validity goes through GestoreControlliNew to DBCodici.
 */
namespace LANDERIO.Validatore.FENVIRIO
{
    using System.IO;
    using LANDERIO.Validatore.CommonLib;
    using LANDERIO.Validatore.ControlloUniEMens;
    using static System.Net.Mime.MediaTypeNames;

    public class GestoreControlli
    {
        public bool CompatibileTipoLav(string TipoLav, string Dal, string strCC, string Qualif1, string Qualif2, string TC)
        {
            // A new object is created from TC on every call, and nothing is cached.
            var controlContribuzione = ControlContribuzioneFactory.Create(TC);
            return controlContribuzione.CompatibileTipoLav(TipoLav, Dal, strCC, Qualif1, Qualif2);
        }

        public int AnnoMeseGiorno(string Data)
        {
            // GestoreSettimane is internal, so outside code can reach it only through this public
            // wrapper.
            return new GestoreSettimane().AnnoMeseGiorno(Data);
        }

        public bool Compatibile(string Qual1, string Qual2, string TipoContribuzione)
        {
            var control = ControlContribuzioneFactory.Create(TipoContribuzione);
            return control.CompatibilitaQualifiche(Qual1, Qual2);
        }

        public int ValiditaCodice(string TipoCodice, string codice, string AnnoMese, string attributo = "")
        {
            return GestoreControlliNew.ValiditaCodice(TipoCodice, codice, AnnoMese, attributo);
        }

        public bool IncompatibileQ3TC(string Q3, string TC, string Qdata)
        {
            var control = ControlContribuzioneFactory.Create(TC);
            return control.IncompatibileQ3TC(Q3, Qdata);
        }

        public bool AdesioneCodiceFiscale(string cfCriptato)
        {
            return false;
        }
    }
}
