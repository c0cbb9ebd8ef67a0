using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds the file from which contributive-position registration numbers are extracted.
    /// </summary>
    public class EstrazioneMatricolePosContributiveInput
    {
        public string XmlInputFile { get; internal set; }

        /// <summary>
        /// Required parameters will be controlled by the constructor.
        /// </summary>
        /// <param name="xmlInputFile"></param>
        /// <exception cref="ArgumentException"></exception>
        public EstrazioneMatricolePosContributiveInput(string xmlInputFile)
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
