/*
 * Gives the destination and origin folders for extracting controlli from a service, plus a
 * dev-mode flag.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class EstrazioneControlliDaServizioInput
    {
        public string CartellaDestinazioneControlli { get; }
        public string CartellaOrigineControlli { get; }
        /// <summary>
        /// Unlike the two folders, this flag keeps a public setter, so it can be switched after
        /// construction.
        /// </summary>
        public bool UsaCartellaFileOrigineModalitaDev { get; set; }

        /// <summary>
        /// The destination comes before the origin. Both are strings, so reversed arguments compile
        /// without error and point extraction at the wrong folders.
        /// </summary>
        public EstrazioneControlliDaServizioInput(string cartellaDestinazioneControlli, string cartellaOrigineControlli, bool usaCartellaFileOrigineModalitaDev)
        {
            CartellaDestinazioneControlli = cartellaDestinazioneControlli;
            CartellaOrigineControlli = cartellaOrigineControlli;
            UsaCartellaFileOrigineModalitaDev = usaCartellaFileOrigineModalitaDev;
        }
    }
}
