using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds the file from which EMENS registration numbers are extracted.
    /// </summary>
    public class EstrazioneMatricoleEmensInput
    {
        public string XmlInputFile { get; internal set; }

        /// <summary>
        /// Required parameters will be controlled by the constructor.
        /// </summary>
        /// <param name="xmlInputFile"></param>
        /// <exception cref="ArgumentException"></exception>
        public EstrazioneMatricoleEmensInput(string xmlInputFile)
        {
            // A null, empty or blank path throws ArgumentOutOfRangeException, not the
            // ArgumentException named in the doc comment.
            if (string.IsNullOrWhiteSpace(xmlInputFile))
            {
                throw new ArgumentOutOfRangeException("xmlInputFile");
            }

            XmlInputFile = xmlInputFile;
        }
    }
}
