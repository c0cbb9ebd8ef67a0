using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds the file from which sport and entertainment registration numbers are extracted.
    /// </summary>
    public class EstrazioneMatricolePosSportSpetInput
    {
        public string XmlInputFile { get; internal set; }

        /// <summary>
        /// Required parameters will be controlled by the constructor.
        /// </summary>
        /// <param name="xmlInputFile"></param>
        /// <exception cref="ArgumentException"></exception>
        public EstrazioneMatricolePosSportSpetInput(string xmlInputFile)
        {
            // A null, empty or blank path throws ArgumentOutOfRangeException.
            if (string.IsNullOrWhiteSpace(xmlInputFile))
            {
                throw new ArgumentOutOfRangeException("xmlInputFile");
            }

            XmlInputFile = xmlInputFile;
        }
    }
}
