/*
 * Plain holder of four string settings with no logic; nothing here fills or checks them.
 */
using System;

namespace LANDERIO.Validatore.Business
{
    public class Configurazione
    {
        public string Version { get; set; }
        public string Certificato { get; set; }
        public string Chiave { get; set; }
        public string Alg { get; set; }
    }
}
