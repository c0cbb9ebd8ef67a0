/*
 * Returns the exported log bytes in File, null until the service assigns them.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.LogService.IO {
    public class EsportazioneLogOutput {
        public Byte[] File { get; internal set; }
    }
}
