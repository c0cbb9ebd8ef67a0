/*
 * Certificate check for the service connections, shaped as a RemoteCertificateValidationCallback.
 * It accepts a server certificate only when TLS validation reported no policy errors, and it logs
 * any errors it rejects.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LANDERIO.Validatore.Data.Http
{
    /// <summary>
    /// Validazione del certificato del server dei servizi
    /// </summary>
    internal static class Certificato
    {
        internal static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // sslPolicyErrors is a flags value, so the log shows every error found, for example a
            // name mismatch together with a chain error.
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                Root.Logger.ScriviLogErrore("Certificato del server non valido: " + sslPolicyErrors, null);
            }
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
