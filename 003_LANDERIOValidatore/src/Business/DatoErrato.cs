/*
 * Name/value pair for one wrong field of an error, compared by value, so equal pairs count as
 * duplicates in sets and Contains checks.
 */
using System;

namespace LANDERIO.Validatore.Business
{
    public class DatoErrato : IEquatable<DatoErrato>
    {
        public string Nome { get; set; }
        public string Valore { get; set; }
        public bool Equals(DatoErrato other) {
            return other != null && this.Nome == other.Nome && this.Valore == other.Valore;
        }
        public override bool Equals(object obj) {
            return Equals(obj as DatoErrato);
        }
        public override int GetHashCode()
        {
            // Sums the two string hashes, counting null as 0. Swapping Nome and Valore gives the
            // same hash, but Equals still tells the two apart.
            return (this.Nome?.GetHashCode() ?? 0) + (this.Valore?.GetHashCode() ?? 0);
        }
    }
}
