/*
 * Serializable holder for a single file path, marked DataMember for data contract serialization.
 */
using LANDERIO.Validatore.Entities;
using System;
using System.Xml.Serialization;

namespace LANDERIO.Validatore.Business
{
    [Serializable]
    public class FileBusiness
    {
        [System.Runtime.Serialization.DataMember]
        public string Percorso { get; set; }
        
    }
}
