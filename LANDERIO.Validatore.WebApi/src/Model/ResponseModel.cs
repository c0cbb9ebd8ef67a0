using LANDERIO.Validatore.Common.Logging;

namespace LANDERIO.Validatore.WebApi.Model
{
    /// <summary>
    /// Forma unica di ogni risposta, con o senza dati: l'esito dell'operazione (flusso e issues del
    /// logger) e IsError, vero quando il logger ha raccolto issues bloccanti.
    /// </summary>
    public class ResponseModel
    {
        public bool IsError { get; set; }
        public EsitoOperazione Esito { get; set; }

        public ResponseModel()
        {
        }

        public ResponseModel(EsitoOperazione esito)
        {
            Esito = esito;
            IsError = esito.Issues.ThereAreBlockingIssues;
        }
    }

    public class ResponseModel<T> : ResponseModel
    {
        public T Data { get; set; }

        public ResponseModel(T data, EsitoOperazione esito) : base(esito)
        {
            Data = data;
        }
    }

    public class EsitoOperazione
    {
        public string IdFlusso { get; set; }
        public IssueList Issues { get; set; }

        public EsitoOperazione(string idFlusso, IssueList issues)
        {
            IdFlusso = idFlusso;
            Issues = issues;
        }
    }

    /// <summary>
    /// Base dei dati di risposta.
    /// </summary>
    public class ResponseBase
    {
    }
}
