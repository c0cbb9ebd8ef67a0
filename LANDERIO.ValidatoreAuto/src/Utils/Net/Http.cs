/*
 * Downloads a URL with HttpClient, retrying only on timeouts and stopping at the first other
 * network error. Load records the outcome in Success, Response and ResponseData; Get wraps it for
 * one-shot use and returns just the bytes.
 */
using LANDERIO.ValidatoreAuto.Commons.Log;
using System.Net;
using System.Net.Http;

namespace LANDERIO.ValidatoreAuto.Utils.Net
{
    public class Http
    {
        public Http()
        {
            Headers = new WebHeaderCollection();

            // With these defaults there are five attempts of up to 60000 ms each, so a server that
            // never answers can take about five minutes; RetrySleep stays 0, so retries follow
            // immediately.
            Retries = 5;
            Timeout = 60000;
        }

        public WebHeaderCollection Headers { get; private set; }
        public HttpResponseMessage Response { get; private set; }
        public NetworkCredential Credential { get; set; }

        public byte[] ResponseData { get; private set; }


        public int Retries { get; set; }
        public int Timeout { get; set; }
        public int RetrySleep { get; set; }

        public bool Success { get; private set; }


        public async Task Load(string url)
        {

            int retry = 0;

            while (retry < Retries)
            {
                try
                {
                    Logger.Write("URL di riferimento per la verifica: {0}", url);

                    using var client = new HttpClient();
                    client.Timeout = TimeSpan.FromMilliseconds(Timeout);
                    var response = await client.GetAsync(url);
                    Logger.Write("Inizio chiamata");

                    // A non-success status still counts as Success, but Response and ResponseData
                    // are not updated.
                    if (response.IsSuccessStatusCode)
                    {
                        Response = response;
                        ResponseData = await response.Content.ReadAsByteArrayAsync();
                    }
                    Logger.Write("Fine chiamata. Codice response: {0}", response.StatusCode);
                    Success = true;
                    break;
                }
                catch (TaskCanceledException ex) when (ex.InnerException is TimeoutException)
                {
                    Logger.Write("Errore nella chiamata: Timeout");
                    Logger.Write("Verrà eseguito un nuovo tentativo in seguito al timeout");

                    await Task.Delay(RetrySleep);
                }
                catch (HttpRequestException ex)
                {
                    Logger.Write("Errore nella chiamata: {0}", ex.Message);
                    break;
                }
                retry++;
            }
        }

        /// <summary>
        /// Returns null whenever no body with a success status was read.
        /// </summary>
        public static async Task<byte[]> Get(string url)
        {
            var client = new Http();
            await client.Load(url);
            return client.ResponseData;
        }
    }
}
