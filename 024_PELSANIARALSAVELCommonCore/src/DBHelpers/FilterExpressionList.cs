/*
 * Holds IFilter items in an ArrayList and acts both as the collection and as its own enumerator,
 * so a foreach over the list walks a shared inner enumerator.
 */
using PELSANIA.RALSAVEL.Common.Core.DBHelpers.Interfaces;
using System;
using System.Collections;

namespace PELSANIA.RALSAVEL.Common.Core.DBHelpers
{
    [Serializable]
    public class FilterExpressionList : IEnumerable, IEnumerator
    {
        ArrayList alItems;
        IEnumerator ienum;

        public FilterExpressionList()
        {
            alItems = new ArrayList();
            ienum = alItems.GetEnumerator();
        }

        public IEnumerator GetEnumerator()
        {
            // Each GetEnumerator call replaces the inner cursor and returns the list itself, so
            // the position lives on the list and two loops over one list share it.
            ienum = alItems.GetEnumerator();
            return this;
        }

        public IFilter Current { get { return (IFilter)ienum.Current; } }
        object IEnumerator.Current { get { return ienum.Current; } }

        public void Reset() { ienum.Reset(); }
        public bool MoveNext() { return ienum.MoveNext(); }

        public void Add(IFilter filterExpresion)
        {
            alItems.Add(filterExpresion);
        }

        public IFilter this[int index]
        {
            get { return (IFilter)alItems[index]; }
            set { alItems[index] = value; }
        }

        public int Count
        {
            get { return alItems.Count; }
        }
    }
}
