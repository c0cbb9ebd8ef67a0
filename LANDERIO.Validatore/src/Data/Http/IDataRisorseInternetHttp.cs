using ControlliEstesi_DLL.WS_CC;
using Azienda = ControlliEstesi_DLL.WS_CC.Azienda;
using LANDERIO.Validatore.Business;
using System;
using System.Data;

namespace LANDERIO.Validatore.Data.Http
{
    /// <summary>
    /// Every call takes the configuration model so that proxy, security mode and URL settings are
    /// applied the same way on every request.
    /// </summary>
    internal interface IDataRisorseInternetHttp
    {

        /// <summary>
        /// Verifica la connessione a Internet.
        /// </summary>
        /// <param name="configurazioniModel"></param>
        /// <param name="urlDistribuzioniSoftware"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        bool VerificaConnessioneInternet(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string password);

        /// <summary>
        /// Legge dati di risposta attraverso la request
        /// </summary>
        /// <param name="url"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        string ScaricaRisorsa(ConfigurazioniModel configurazioniModel, string url);

        /// <summary>
        /// Legge dati di risposta attraverso la request
        /// </summary>
        /// <param name="url"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        bool ScaricaFileSuDisco(ConfigurazioniModel configurazioniModel, string url, string percorsoFileDaScaricare);

        /// <summary>
        /// Legge dati caratteristiche contributive da servizio web
        /// </summary>
        /// <param name="request"></param>
        /// <param name="endpointUrl"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        GetCaratteristicheContributiveResponse2 LeggiDatiDaServizio(
            GetCaratteristicheContributiveRequest2 request,
            string endpointUrl,
            ConfigurazioniModel configurazioniModel);

        /// <summary>
        /// Legge dati caratteristiche contributive da servizio web
        /// </summary>
        /// <param name="request"></param>
        /// <param name="endpointUrl"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        CCPubblicoResponse LeggiDatiCCPosPaDaServizio(CCPubblicoRequest request,
            string endpointUrl,
            ConfigurazioniModel configurazioniModel);

        /// <summary>
        /// Legge dati caratteristiche contributive da servizio web
        /// </summary>
        /// <param name="aziende"></param>
        /// <param name="endpointUrl"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        VerificaAnagraficaExLANNOVANResult InterrogaServizioExLannovan(
            Azienda[] aziende,
            string endpointUrl,
            ConfigurazioniModel configurazioniModel);

        /// <summary>
        /// Legge dati caratteristiche contributive da servizio web
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="endpointUrl"></param>
        /// <param name="configurazioniModel"></param>
        /// <param name="tipoDataSet"></param>
        /// <returns></returns>
        DataSet LeggiDatiDaServizioConDataSet(System.Data.DataSet dataSet, string endpointUrl, ConfigurazioniModel configurazioniModel, DataSetEnum tipoDataSet, out DateTime timeStampRichiesta);

        /// <summary>
        /// Scarica file come array
        /// </summary>
        /// <param name="url"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        byte[] ScaricaFileComeByteArray(string url, ConfigurazioniModel configurazioniModel);

        /// <summary>
        /// Scarica i controlli dal server
        /// </summary>
        /// <param name="configurazioniModel"></param>
        /// <param name="configurazione"></param>
        /// <param name="controlliEndpoint"></param>
        /// <param name="percorsoCompletoControlli"></param>
        /// <param name="collezione"></param>
        /// <param name="checkSum"></param>
        /// <returns></returns>
        DownloadResponse ScaricaControlliDaServizio(
            ConfigurazioniModel configurazioniModel,
            Configurazione configurazione,
            string controlliEndpoint,
            string percorsoCompletoControlli,
            string collezione,
            string checkSum);

        /// <summary>
        /// Ritorna lo stream corrispondente al file
        /// </summary>
        /// <param name="url"></param>
        /// <param name="configurazioniModel"></param>
        /// <returns></returns>
        System.IO.Stream ScaricaFileComeStream(string url, ConfigurazioniModel configurazioniModel);
    }
}
