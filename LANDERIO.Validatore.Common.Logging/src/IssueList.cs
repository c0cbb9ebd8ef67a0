/*
 * Wraps a private List of Issue objects behind ICollection, adding an indexer, an Add overload
 * that builds the Issue from a level and text, and a flag for serious entries. Insertion order is
 * kept and duplicates are allowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LANDERIO.Validatore.Common.Logging
{
    public sealed class IssueList : ICollection<Issue>
    {
        private readonly List<Issue> issues = new();

        /// <summary>
        /// True once any issue has level Informational (2) or above, so an Error issue (4) sets it
        /// and a Debug one (1) does not.
        /// </summary>
        public bool ThereAreBlockingIssues => issues.Where(x => (LIVELLO_LOG)x.LivelloLog >= LIVELLO_LOG.Informational).ToArray().Length != 0;
        public Issue this[int index] { get => issues[index]; set => issues[index] = value; }
        public int Count => issues.Count;

        bool ICollection<Issue>.IsReadOnly => false;

        public void Add(Issue issue)
        {
            issues.Add(issue);
        }
        public void Add(int livelloLog, string messaggio) => this.Add(new Issue() { LivelloLog = livelloLog, Messaggio = messaggio });
        public int IndexOf(Issue item) => issues.IndexOf(item);
        public void Clear() => issues.Clear();
        public bool Contains(Issue item) => issues.Contains(item);
        public void CopyTo(Issue[] array, int arrayIndex) => issues.CopyTo(array, arrayIndex);
        public bool Remove(Issue item) => issues.Remove(item);
        public IEnumerator<Issue> GetEnumerator() => issues.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
