/*
 * Holds a nullable string field and gives the current UTC time in round-trip ISO 8601 form.
 */
namespace LANDERIO.Validatore.FENVIRIO
{
    using LANDERIO.Validatore.CommonLib;
    using System;

    public class FenviRio
    {
        public string? _rwPercorsoControlliBase;

        public string dateTimeNow()
        {
            return DateTime.UtcNow.ToString("o");
        }
    }
}
