/*
 * Declares three string-returning steps over paths and envelope text, plus Decrypt, which takes
 * raw key and IV bytes.
 */
namespace LANDERIO.Validatore.Data.SQlite;

internal interface IDataCrypto
{
    string CompressioneFileElaborato(string currentPath, string aggiuntaNamespaceFile);
    string ArricchimentoRicevuta(string envelope, string base64);
    string CodificaRicevuta(string envelope, string xmlInput, string fileOutPut);
    void Decrypt(string xmlInput, byte[] algorithmKey, byte[] algorithmIV);
}
