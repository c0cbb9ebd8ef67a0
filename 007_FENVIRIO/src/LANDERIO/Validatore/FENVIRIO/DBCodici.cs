/*
 * Declares field-only data types, where a Codice holds a list of Elemento entries, plus DBCodici,
 * which has no fields and keeps no state between calls.
 */
namespace LANDERIO.Validatore.FENVIRIO
{
    using System;
    using System.Collections.Generic;

    public class Codice
    {
        public string Name;
        public String Ascendente;
        /// <summary>
        /// Not initialised, so it stays null until a caller assigns a list.
        /// </summary>
        public List<Elemento> Elementi;
    }

    public class Elemento
    {
        public string Dal;
        public string Al;
        public string Cod;
        public string Descr;
    }
    public class DBCodici
    {
        /// <summary>
        /// Imposta <paramref name="pCod"/> in <see cref="DBCodici"/>.
        /// </summary>
        public Codice AddCodice(Codice pCod)
        {
            return pCod;
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Gives 0 for any arguments, and GestoreControlliNew passes that value back unchanged.
        /// </summary>
        public int ValiditaCodiceNew(string TipoCodice, string codice, string AnnoMese, string attributo = "")
        {
            return 0;
        }
    }
}
