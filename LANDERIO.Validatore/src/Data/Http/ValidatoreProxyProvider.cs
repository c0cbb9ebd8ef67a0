using LANDERIO.Validatore.Business;
using System;
using System.Net;
using System.Net.Http;

namespace LANDERIO.Validatore.Data.Http
{
    /// <summary>
    /// Builds the proxy of the application settings. Built with impostaProxyPredefinito, it also makes
    /// that proxy the process default, which the WCF bindings use (UseDefaultWebProxy), until Dispose.
    /// </summary>
    internal sealed class ValidatoreProxyProvider : IDisposable
    {
        private readonly bool impostaProxyPredefinito;
        private readonly IWebProxy proxyPredefinitoPrecedente = HttpClient.DefaultProxy;

        public ValidatoreProxyProvider(bool impostaProxyPredefinito)
        {
            this.impostaProxyPredefinito = impostaProxyPredefinito;
        }

        /// <summary>
        /// Null when the settings ask for no proxy.
        /// </summary>
        public IWebProxy GetProxy(ConfigurazioniModel configurazioniModel)
        {
            IWebProxy proxy = null;
            if (configurazioniModel != null && configurazioniModel.UsaProxyDiSistema)
            {
                proxy = WebRequest.GetSystemWebProxy();
            }
            else if (configurazioniModel != null && configurazioniModel.UsaProxy && !String.IsNullOrWhiteSpace(configurazioniModel.Indirizzo))
            {
                WebProxy webProxy = new WebProxy(configurazioniModel.Indirizzo + ":" + configurazioniModel.Porta);
                if (configurazioniModel.UsaAutenticazione)
                {
                    webProxy.Credentials = new NetworkCredential(configurazioniModel.Utente, configurazioniModel.Password, configurazioniModel.Dominio);
                }
                proxy = webProxy;
            }

            if (impostaProxyPredefinito && proxy != null)
            {
                HttpClient.DefaultProxy = proxy;
            }
            return proxy;
        }

        public void Dispose()
        {
            if (impostaProxyPredefinito)
            {
                HttpClient.DefaultProxy = proxyPredefinitoPrecedente;
            }
        }
    }
}
