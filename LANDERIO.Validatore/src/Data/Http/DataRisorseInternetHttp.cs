/*
 * Reaches remote resources over HTTP and a SOAP service for the validator. Plain downloads go
 * through WebClient, while service calls go through CaratteristicheContributiveClient, built on
 * the binding from GetBinding and a client certificate loaded by GetCertificate. Every WebClient
 * method asks a ValidatoreProxyProvider for a proxy from the configuration model and applies it
 * only when one is returned. Each service method replaces the process-wide server certificate
 * validation callback, takes the certificate password from configuration, and retries its call
 * once on CommunicationException. Download methods catch every exception, log it, and return null
 * or false, while some service methods let exceptions escape.
 */
using ControlliEstesi_DLL.WS_CC;
using Azienda = ControlliEstesi_DLL.WS_CC.Azienda;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data.SQlite;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;

namespace LANDERIO.Validatore.Data.Http
{
    /// <summary>
    /// Members are explicit implementations of IDataRisorseInternetHttp, so callers reach them only
    /// through a reference typed as that interface, never through this class directly.
    /// </summary>
    internal class DataRisorseInternetHttp : IDataRisorseInternetHttp
    {
        private readonly SqliteDatabase sqliteDatabase;

        public DataRisorseInternetHttp(SqliteDatabase istanzaSqliteDatabase)
        {
            sqliteDatabase = istanzaSqliteDatabase;
        }

        /// <summary>
        /// Reports a working connection only when the URL can be fetched and its body is a JSON
        /// object or array, as judged by JsonValido; a reachable page that returns HTML counts as
        /// no connection. Any exception, from a malformed URL to a proxy failure, yields false and
        /// is logged.
        /// </summary>
        bool IDataRisorseInternetHttp.VerificaConnessioneInternet(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string password)
        {
            bool connessionePresente = false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    // new Uri throws UriFormatException for relative or malformed text, which
                    // lands in the catch and yields false.
                    Uri indirizzoVerifica = new Uri(urlDistribuzioniSoftware);

                    using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(false))
                    {
                        IWebProxy proxy = proxyProvider.GetProxy(configurazioniModel);
                        if (proxy != null)
                        {
                            client.Proxy = proxy;
                            // proxy.GetProxy(indirizzoVerifica) logs the proxy URI that would be
                            // used for this specific address.
                            Root.Logger.ScriviLogInformativo("Proxy: " + proxy.GetProxy(indirizzoVerifica), null);
                        }
                        else
                        {
                            Root.Logger.ScriviLogInformativo("Nessun proxy configurato nelle impostazioni dell'applicazione", null);
                        }

                        // The whole response body is read into memory before the JSON check.
                        connessionePresente = JsonValido(new StreamReader(client.OpenRead(indirizzoVerifica)).ReadToEnd());
                    }
                }
            }
            catch (Exception ex)
            {
                connessionePresente = false;
                Root.Logger.ScriviLogErrore("Impossibile determinare la presenza della connessione internet.\r\n                                              In caso di utilizzo di un proxy personalizzato, verificare\r\n                                              la correttezza della stringa del server proxy e la presenza del prefisso http://", ex);
            }
            return connessionePresente;
        }

        /// <summary>
        /// Returns the response body as a string, or null after logging when anything fails;
        /// callers must treat null as failure, since an empty body comes back as an empty string.
        /// </summary>
        string IDataRisorseInternetHttp.ScaricaRisorsa(ConfigurazioniModel configurazioniModel, string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(false))
                    {
                        IWebProxy proxy = proxyProvider.GetProxy(configurazioniModel);
                        if (proxy != null)
                        {
                            client.Proxy = proxy;
                        }
                        // Returning inside both using blocks still disposes the proxy provider and
                        // the WebClient before the value reaches the caller.
                        return client.DownloadString(url);
                    }
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Impossibile determinare la presenza della connessione internet", ex);
                return null;
            }
        }

        /// <summary>
        /// Returns true once DownloadFile completes without throwing; on any failure it returns
        /// false and logs the target path with the exception.
        /// </summary>
        bool IDataRisorseInternetHttp.ScaricaFileSuDisco(ConfigurazioniModel configurazioniModel, string url, string percorsoFileDaScaricare)
        {
            bool scaricato = false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(false))
                    {
                        IWebProxy proxy = proxyProvider.GetProxy(configurazioniModel);
                        if (proxy != null)
                        {
                            client.Proxy = proxy;
                        }
                        // DownloadFile overwrites an existing file at the target path.
                        client.DownloadFile(url, percorsoFileDaScaricare);
                        scaricato = true;
                    }
                }

                // This check only adds a log entry; it does not change the returned value.
                if (!File.Exists(percorsoFileDaScaricare))
                {
                    Root.Logger.ScriviLogErrore("Errore nel download del file " + percorsoFileDaScaricare, null);
                }
            }
            catch (Exception ex)
            {
                scaricato = false;
                Root.Logger.ScriviLogErrore("Errore nel download del file " + percorsoFileDaScaricare, ex);
            }
            return scaricato;
        }

        /// <summary>
        /// Loads the whole response into a byte array; null means failure, and the error has
        /// already been logged.
        /// </summary>
        byte[] IDataRisorseInternetHttp.ScaricaFileComeByteArray(string url, ConfigurazioniModel configurazioniModel)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(false))
                    {
                        IWebProxy proxy = proxyProvider.GetProxy(configurazioniModel);
                        if (proxy != null)
                        {
                            webClient.Proxy = proxy;
                        }
                        return webClient.DownloadData(url);
                    }
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Non è stato possibile leggere il file in rete", ex);
                return null;
            }
        }

        /// <summary>
        /// The returned stream is the open response body, and the caller owns it and must close it
        /// to release the connection; null means the request could not be opened.
        /// </summary>
        Stream IDataRisorseInternetHttp.ScaricaFileComeStream(string url, ConfigurazioniModel configurazioniModel)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(false))
                    {
                        IWebProxy proxy = proxyProvider.GetProxy(configurazioniModel);
                        if (proxy != null)
                        {
                            webClient.Proxy = proxy;
                        }
                        return webClient.OpenRead(url);
                    }
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Non è stato possibile leggere il file in rete", ex);
                return null;
            }
        }

        /// <summary>
        /// Calls GetCaratteristicheContributive2 with the given request. Returns null without
        /// calling when the application configuration cannot be read; exceptions from certificate
        /// loading, or a second CommunicationException, propagate to the caller because there is no
        /// outer catch.
        /// </summary>
        GetCaratteristicheContributiveResponse2 IDataRisorseInternetHttp.LeggiDatiDaServizio(GetCaratteristicheContributiveRequest2 request, string endpointUrl, ConfigurazioniModel configurazioniModel)
        {
            GetCaratteristicheContributiveResponse2 ccResponseI = null;
            EndpointAddress endpoint = new EndpointAddress(endpointUrl);
            CaratteristicheContributiveClient ccClient = new CaratteristicheContributiveClient(GetBinding(), endpoint);

            //VALIDAZIONE CERT SERVER
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Certificato.ValidateServerCertificate);

            //CERTIFICATO CLIENT
            Configurazione configurazione = Root.ApplicazioneData.LetturaConfigurazioni();
            // Checked before the certificate is loaded because the certificate password comes from
            // configurazione.Certificato.
            if (configurazione == null)
            {
                Root.Logger.ScriviLogErrore("Errori nelle impostazioni di lettura servizio", null);
                return ccResponseI;
            }
            ccClient.ClientCredentials.ClientCertificate.Certificate = GetCertificate(configurazione.Certificato);

            // The binding takes its proxy from the default web proxy (UseDefaultWebProxy), not
            // from the value GetProxy returns; the service call runs inside this block, before the
            // provider is disposed.
            using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(true))
            {
                proxyProvider.GetProxy(configurazioniModel);

                // One retry only: the first CommunicationException triggers a second identical
                // call, and if that also fails the exception leaves the method.
                try
                {
                    ccResponseI = ccClient.GetCaratteristicheContributive2(request);
                }
                catch (CommunicationException)
                {
                    ccResponseI = ccClient.GetCaratteristicheContributive2(request);
                }
            }

            return ccResponseI;
        }

        /// <summary>
        /// Same sequence as LeggiDatiDaServizio, but calls GetCaratteristicheContributivePosPA with
        /// a CCPubblicoRequest; null on unreadable configuration, other exceptions propagate.
        /// </summary>
        CCPubblicoResponse IDataRisorseInternetHttp.LeggiDatiCCPosPaDaServizio(CCPubblicoRequest request, string endpointUrl, ConfigurazioniModel configurazioniModel)
        {
            CCPubblicoResponse ccResponseI = null;
            EndpointAddress endpoint = new EndpointAddress(endpointUrl);
            CaratteristicheContributiveClient ccClient = new CaratteristicheContributiveClient(GetBinding(), endpoint);

            //VALIDAZIONE CERT SERVER
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Certificato.ValidateServerCertificate);

            //CERTIFICATO CLIENT
            Configurazione configurazione = Root.ApplicazioneData.LetturaConfigurazioni();
            if (configurazione == null)
            {
                Root.Logger.ScriviLogErrore("Errori nelle impostazioni di lettura servizio", null);
                return ccResponseI;
            }
            ccClient.ClientCredentials.ClientCertificate.Certificate = GetCertificate(configurazione.Certificato);

            using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(true))
            {
                proxyProvider.GetProxy(configurazioniModel);

                // Same single retry as above; a second CommunicationException reaches the caller.
                try
                {
                    ccResponseI = ccClient.GetCaratteristicheContributivePosPA(request);
                }
                catch (CommunicationException)
                {
                    ccResponseI = ccClient.GetCaratteristicheContributivePosPA(request);
                }
            }

            return ccResponseI;
        }

        /// <summary>
        /// Sends a DataSet to the service operation chosen by tipoDataSet and returns the DataSet
        /// it gives back. Unlike the other service calls, every exception is caught and logged as a
        /// warning, so null covers unreadable configuration, failed calls and any enum value other
        /// than the two handled.
        /// </summary>
        DataSet IDataRisorseInternetHttp.LeggiDatiDaServizioConDataSet(DataSet dataSet, string endpointUrl, ConfigurazioniModel configurazioniModel, DataSetEnum tipoDataSet, out DateTime timeStampRichiesta)
        {
            DataSet result = null;
            // An out parameter must be assigned on every path; MinValue stays when the method
            // returns early, throws, or takes the PosSportSpet branch, whose operation returns no
            // timestamp.
            timeStampRichiesta = DateTime.MinValue;
            try
            {
                EndpointAddress endpoint = new EndpointAddress(endpointUrl);
                CaratteristicheContributiveClient ccClient = new CaratteristicheContributiveClient(GetBinding(), endpoint);

                //VALIDAZIONE CERT SERVER
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Certificato.ValidateServerCertificate);

                //CERTIFICATO CLIENT
                Configurazione configurazione = Root.ApplicazioneData.LetturaConfigurazioni();
                if (configurazione == null)
                {
                    Root.Logger.ScriviLogErrore("Errori nelle impostazioni di lettura servizio", null);
                    return result;
                }
                ccClient.ClientCredentials.ClientCertificate.Certificate = GetCertificate(configurazione.Certificato);

                using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(true))
                {
                    proxyProvider.GetProxy(configurazioniModel);

                    // Any other DataSetEnum value matches no case, leaving result null.
                    switch (tipoDataSet)
                    {
                        case DataSetEnum.PosAgri:
                            try
                            {
                                // Only this operation fills timeStampRichiesta; on retry the
                                // second call overwrites it.
                                result = ccClient.CarContrPosDMAG(dataSet, out timeStampRichiesta);
                            }
                            catch (CommunicationException)
                            {
                                result = ccClient.CarContrPosDMAG(dataSet, out timeStampRichiesta);
                            }
                            break;

                        case DataSetEnum.PosSportSpet:
                            try
                            {
                                result = ccClient.CarContrPosSportSpett(dataSet);
                            }
                            catch (CommunicationException)
                            {
                                result = ccClient.CarContrPosSportSpett(dataSet);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogWarning("IChiamata al servizio " + tipoDataSet.ToString() + " fallita", ex);
            }

            return result;
        }

        /// <summary>
        /// Sends the array of Azienda records to VerificaAnagraficaExLANNOVAN with the same
        /// certificate, proxy and single-retry steps as the other service calls; returns null when
        /// configuration cannot be read and lets other exceptions propagate.
        /// </summary>
        VerificaAnagraficaExLANNOVANResult IDataRisorseInternetHttp.InterrogaServizioExLannovan(Azienda[] aziende, string endpointUrl, ConfigurazioniModel impostazioniApplicazione)
        {
            VerificaAnagraficaExLANNOVANResult ccResponseI = null;
            EndpointAddress endpoint = new EndpointAddress(endpointUrl);
            CaratteristicheContributiveClient ccClient = new CaratteristicheContributiveClient(GetBinding(), endpoint);

            //VALIDAZIONE CERT SERVER
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Certificato.ValidateServerCertificate);

            //CERTIFICATO CLIENT
            Configurazione configurazione = Root.ApplicazioneData.LetturaConfigurazioni();
            if (configurazione == null)
            {
                Root.Logger.ScriviLogErrore("Errori nelle impostazioni di lettura servizio", null);
                return ccResponseI;
            }
            ccClient.ClientCredentials.ClientCertificate.Certificate = GetCertificate(configurazione.Certificato);

            using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(true))
            {
                proxyProvider.GetProxy(impostazioniApplicazione);
                
                    try
                    {
                        ccResponseI = ccClient.VerificaAnagraficaExLANNOVAN(aziende, String.Empty);
                    }
                    catch (CommunicationException)
                    {
                        ccResponseI = ccClient.VerificaAnagraficaExLANNOVAN(aziende, String.Empty);
                    }
                
            }

            return ccResponseI;
        }

        /// <summary>
        /// Builds the client certificate from the PFX embedded as a manifest resource; the certName
        /// argument is Base64 text whose decoded UTF-8 bytes are used as the PFX password.
        /// </summary>
        private X509Certificate2 GetCertificate(string certName)
        {
            X509Certificate2 certificato = null;
            // GetManifestResourceStream returns null when no resource has this name, and the
            // Length read below then throws NullReferenceException.
            Stream streamPfx = Assembly.GetExecutingAssembly().GetManifestResourceStream("LANDERIO.Validatore.Resources.WS_UNIEMENSCC.pfx");
            using (streamPfx)
            {
                // Copies one byte per ReadByte call until Length bytes are read, so a 3,000-byte
                // resource takes 3,000 calls; this relies on the stream reporting its Length.
                byte[] bytes = new byte[streamPfx.Length];
                for (int i = 0; i < streamPfx.Length; i++)
                {
                    bytes[i] = (byte)streamPfx.ReadByte();
                }

                // Convert.FromBase64String throws FormatException for text that is not valid
                // Base64, and the constructor throws CryptographicException when the password does
                // not open the PFX.
                certificato = new X509Certificate2(bytes, Encoding.UTF8.GetString(Convert.FromBase64String(certName)));
            }

            return certificato;
        }

        [Obsolete("Metodo sostituito dalla classe Proxy", true)]
        private IWebProxy GetProxy(ConfigurazioniModel configurazioniModel)
        {
            WebProxy webProxy = new WebProxy() { BypassProxyOnLocal = true };
            if (configurazioniModel != null)
            {
                if (!String.IsNullOrWhiteSpace(configurazioniModel.Indirizzo))
                {
                    webProxy = new WebProxy(configurazioniModel.Indirizzo + ":" + configurazioniModel.Porta);
                    if (!String.IsNullOrWhiteSpace(configurazioniModel.Utente))
                    {
                        webProxy.Credentials = new NetworkCredential(configurazioniModel.Utente, configurazioniModel.Password, configurazioniModel.Dominio);
                    }
                }

                WebRequest.DefaultWebProxy = webProxy;
                return webProxy;
            }

            return null;
        }

        /// <summary>
        /// Asks the service for the control collection named by collezione, passing checkSum, then
        /// acts on DownloadResult: returned file data is written to percorsoCompletoControlli,
        /// ERR_Retry is logged, OK_UpToDate leaves the file as it is. The certificate password
        /// comes from the configurazione argument rather than a fresh configuration read. Every
        /// exception is caught and logged.
        /// </summary>
        DownloadResponse IDataRisorseInternetHttp.ScaricaControlliDaServizio(LANDERIO.Validatore.Business.ConfigurazioniModel configurazioniModel, LANDERIO.Validatore.Business.Configurazione configurazione, string controlliEndpoint, string percorsoCompletoControlli, string collezione, string checkSum)
        {
            DownloadResponse downloadResponse = null;

            try
            {
                EndpointAddress endpoint = new EndpointAddress(controlliEndpoint);
                CaratteristicheContributiveClient ccClient = new CaratteristicheContributiveClient(GetBinding(), endpoint);

                //VALIDAZIONE CERT SERVER
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(Certificato.ValidateServerCertificate);
                // A null configurazione throws here and is caught below, so the method returns
                // null.
                ccClient.ClientCredentials.ClientCertificate.Certificate = GetCertificate(configurazione.Certificato);

                using (ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(true))
                {
                    DownloadResponse response = null;
                    proxyProvider.GetProxy(configurazioniModel);
                    
                        try
                        {

                            response = ccClient.GetControlli(collezione, checkSum);
                        }
                        catch (CommunicationException)
                        {

                            response = ccClient.GetControlli(collezione, checkSum);
                        }
                    

                    // Assigned before the file is written, so if WriteAllBytes throws, the
                    // exception is logged and the caller still receives the response.
                    downloadResponse = response;

                    // A null response throws NullReferenceException here, which is caught below;
                    // the method then returns null.
                    switch (response.Result)
                    {
                        case DownloadResult.OK_FileDataReturned:
                            // WriteAllBytes creates or overwrites the file at the full path; its
                            // directory must already exist.
                            File.WriteAllBytes(percorsoCompletoControlli, response.FileData);
                            break;
                        case DownloadResult.ERR_Retry:
                            Root.Logger.ScriviLogErrore("Errore nel download dei controlli aggiornati: " + response.ErrorMessage, null);
                            break;
                        case DownloadResult.OK_UpToDate:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nel download dei controlli aggiornati", ex);                
            }

            return downloadResponse;
        }

        /// <summary>
        /// Builds the binding used by every service client here, reading the security mode from the
        /// workspace configuration on each call.
        /// </summary>
        private BasicHttpBinding GetBinding()
        {
            string basicHttpSecurityMode = Root.ApplicazioneData.LetturaConfigurazioniWorkspace().ENV_BasicHttpSecurityMode;

            BasicHttpBinding binding = new BasicHttpBinding();
            // Raising all three limits to int.MaxValue lets large messages, such as returned file
            // data, through without a size quota error.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.BypassProxyOnLocal = false;
            binding.UseDefaultWebProxy = true;
            binding.AllowCookies = false;

            // Matching is exact and case-sensitive: only "None" and "Transport" change the mode;
            // any other text, including "transport", keeps the BasicHttpBinding default, which is
            // None.
            switch (basicHttpSecurityMode)
            {
                case "None":
                    binding.Security.Mode = BasicHttpSecurityMode.None;
                    break;
                case "Transport":
                    binding.Security.Mode = BasicHttpSecurityMode.Transport;
                    break;
                default:
                    break;
            }

            // Certificate client credentials apply to the transport, which carries the certificate
            // set on ClientCredentials when Transport mode is active; proxy authentication uses
            // Windows credentials.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Windows;
            return binding;
        }

        /// <summary>
        /// Two-stage check: a quick test that the trimmed text starts and ends with matching braces
        /// or brackets, then a full parse with JToken.Parse. For example, "  [1,2] " passes both;
        /// "{\"a\":}" passes the first stage but fails parsing; a body starting with "&lt;" fails
        /// the first stage without parsing. A null argument throws at Trim rather than returning
        /// false.
        /// </summary>
        private static bool JsonValido(string jsonInput)
        {
            jsonInput = jsonInput.Trim();

            if ((jsonInput.StartsWith("{") && jsonInput.EndsWith("}")) || //For valid json
                (jsonInput.StartsWith("[") && jsonInput.EndsWith("]")))  //For valid json
            {
                try
                {
                    // The parsed token is discarded; only whether parsing succeeds matters.
                    var obj = Newtonsoft.Json.Linq.JToken.Parse(jsonInput);
                    return true;
                }
                catch (Newtonsoft.Json.JsonReaderException)
                {
                    //exception in parsing json
                    return false;
                }
                catch (Exception) //some other exception
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
