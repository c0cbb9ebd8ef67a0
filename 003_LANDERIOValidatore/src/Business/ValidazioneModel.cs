/*
 * Carries one validation message: declaration and person identifiers, the riga and pos strings,
 * the text Msg, a timestamp kept as a string and an integer Id.
 */
namespace LANDERIO.Validatore.Business
{
    public class ValidazioneModel
    {
        public string AnnoMeseDenuncia { get; set; }
        public string CFAzienda { get; set; }
        public string Matricola { get; set; }
        public string CFLavoratore { get; set; }
        public string CFCollaboratore { get; set; }
        public string riga { get; set; }
        public string pos { get; set; }
        public string Msg { get; set; }
        public string DateTime { get; set; }
        public int Id { get; set; }
    }
}
