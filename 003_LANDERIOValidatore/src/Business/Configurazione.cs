/*
 * Plain holder for a version string, a certificate, a key and an algorithm name, with no logic.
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
