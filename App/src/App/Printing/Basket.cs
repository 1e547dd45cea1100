/*
 * Holds at most one line filter per category, keyed by the filter's Category string, and passes a
 * past-performance line only when every held filter accepts it. Only Add and the two Clear
 * overloads change the set. Each of them raises Changed and then SymbolSourceAdded, even when
 * nothing was actually removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MIROLIX.Common.Comparison;
using MIROLIX.Common.Types;

namespace App.Printing
{
    /// <summary>
    /// The active past-performance line filters, one per category. A line is visible when every
    /// filter passes it; each change raises Changed and SymbolSourceAdded.
    /// </summary>
    public class Basket : IEnumerable
    {
        /// <summary>
        /// Filters that return the same Category string replace one another, so only one of them
        /// can be active. The dirt, turf and all-weather filters all do this.
        /// </summary>
        private Dictionary<string, ILineFilter> m_filters = new Dictionary<string, ILineFilter>();

        public event EventHandler Changed;

        public event EventHandler SymbolSourceAdded;

        /// <summary>
        /// Replaces the filter of the same category.
        /// </summary>
        public void Add(ILineFilter filter)
        {
            m_filters[filter.Category] = filter;
            OnChanged();
        }

        public void Clear()
        {
            m_filters.Clear();
            OnChanged();
        }

        public void Clear(string category)
        {
            m_filters.Remove(category);
            OnChanged();
        }

        public bool IsClear(string category)
        {
            return !m_filters.ContainsKey(category);
        }

        public ILineFilter this[string category]
        {
            get
            {
                ILineFilter filter;
                // For an absent category TryGetValue leaves filter null, so the indexer returns
                // null instead of throwing.
                m_filters.TryGetValue(category, out filter);
                return filter;
            }
        }

        public int Count
        {
            get { return m_filters.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_filters.Values.GetEnumerator();
        }

        public bool Visible(PPLine line)
        {
            // With no filters the loop never runs and every line is visible. The first filter that
            // rejects the line ends the check.
            foreach (ILineFilter filter in m_filters.Values)
            {
                if (!filter.Test(line))
                {
                    return false;
                }
            }
            return true;
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
            if (SymbolSourceAdded != null)
            {
                SymbolSourceAdded(this, EventArgs.Empty);
            }
        }
    }
}
