/*
 * Declares the network calls of the data layer: checking the internet connection, downloading a
 * resource as text, bytes, a stream or a file on disk (directly or through a proxy), querying the
 * contribution-characteristics web service through its generated WS_CC request and response types,
 * and fetching the control sets. Each of its eleven methods takes a ConfigurazioniModel alongside
 * the URL or endpoint.
 */
using LANDERIO.Validatore.Business;
using System;
using System.Data;
using System.IO;

using WS_CC = ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Data.Http
{
    internal interface IDataRisorseInternetHttp
    {
        Boolean VerificaConnessioneInternet(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string password);
        string ScaricaRisorsa(ConfigurazioniModel configurazioniModel, string url);
        Boolean ScaricaFileSuDisco(ConfigurazioniModel configurazioniModel, string url, string percorsoFileDaScaricare);
        Boolean ScaricaFileProxySuDisco(ConfigurazioniModel configurazioniModel, string url, string percorsoFileDaScaricare);

        /// <summary>
        /// Both service reads take a generated request object plus the endpoint URL, so the caller
        /// picks the endpoint.
        /// </summary>
        WS_CC.GetCaratteristicheContributiveResponse2 LeggiDatiDaServizio(WS_CC.GetCaratteristicheContributiveRequest2 request, string endpointUrl, ConfigurazioniModel configurazioniModel);
        WS_CC.CCPubblicoResponse LeggiDatiCCPosPaDaServizio(WS_CC.CCPubblicoRequest request, string endpointUrl, ConfigurazioniModel configurazioniModel);
        /// <summary>
        /// Takes Azienda, the element type of the VerificaAnagraficaExLANNOVAN request. The LANNOVAN2
        /// request uses Azienda1, so its arrays cannot be passed here.
        /// </summary>
        WS_CC.VerificaAnagraficaExLANNOVANResult InterrogaServizioExLannovan(WS_CC.Azienda[] aziende, string endpointUrl, ConfigurazioniModel configurazioniModel);
        /// <summary>
        /// Takes and returns a DataSet, with tipoDataSet choosing between PosAgri and PosSportSpet,
        /// and hands back a request timestamp through the out parameter.
        /// </summary>
        DataSet LeggiDatiDaServizioConDataSet(DataSet dataSet, string endpointUrl, ConfigurazioniModel configurazioniModel, DataSetEnum tipoDataSet, out DateTime timeStampRichiesta);
        Byte[] ScaricaFileComeByteArray(string url, ConfigurazioniModel configurazioniModel);
        Stream ScaricaFileComeStream(string url, ConfigurazioniModel configurazioniModel);
        /// <summary>
        /// Unlike the other service calls, this one also takes a Configurazione, a target path and
        /// collection and checksum strings.
        /// </summary>
        WS_CC.DownloadResponse ScaricaControlliDaServizio(ConfigurazioniModel configurazioniModel, Configurazione configurazione, string controlliEndpoint, string percorsoCompletoControlli, String collezione, String checkSum);
    }
}
