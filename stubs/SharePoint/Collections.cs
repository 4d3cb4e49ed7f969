// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): common base of the typed collections of the in-memory farm.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// Base of the stand-in's typed collections: a list view that enumerates as IEnumerable&lt;T&gt;
    /// so callers can run LINQ on it.
    /// </summary>
    public abstract class SPBaseCollection<T> : IEnumerable<T>
    {
        private readonly Func<IList<T>> source;

        internal SPBaseCollection(Func<IList<T>> source)
        {
            this.source = source;
        }

        internal SPBaseCollection(IList<T> items) : this(() => items)
        {
        }

        internal IList<T> Items
        {
            get { return source(); }
        }

        public virtual int Count
        {
            get { return Items.Count; }
        }

        public T this[int index]
        {
            get { return Items[index]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // A snapshot, so callers may change the collection while enumerating it.
            return new List<T>(Items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
