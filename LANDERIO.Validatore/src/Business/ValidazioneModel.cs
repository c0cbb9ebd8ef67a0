/*
 * Plain row of validation output. Every field is a string except the integer Id, so the row and
 * position values and the timestamp are kept as text.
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
