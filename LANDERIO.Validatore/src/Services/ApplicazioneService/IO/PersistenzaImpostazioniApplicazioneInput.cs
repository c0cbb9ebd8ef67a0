/*
 * Input for saving application settings, wrapping one ConfigurazioniModel. The constructor rejects
 * a null model by throwing ArgumentOutOfRangeException with the parameter name as its message.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class PersistenzaImpostazioniApplicazioneInput
    {
        public ConfigurazioniModel ConfigurazioniModel { get; set; }

        public PersistenzaImpostazioniApplicazioneInput( ConfigurazioniModel configurazioniModel)
        {
            if(configurazioniModel == null)
            {
                throw new ArgumentOutOfRangeException("configurazioniModel");
            }

            ConfigurazioniModel = configurazioniModel;
        }
    }

}
