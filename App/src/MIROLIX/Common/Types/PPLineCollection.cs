/*
 * Holds an ordered list of PPLine items in an untyped ArrayList and offers typed access, lookup by
 * date, in-place sort and reverse, copying and ordered equality. Add is the only path that raises
 * ItemAdded, so subscribers see each line added but not removals, clears, sorts or reversals.
 * Clone and Take build new collections that start with no ItemAdded subscribers. Equals compares
 * lines pairwise by position, using TrackCode and Date.
 */
using System;
using System.Collections;

namespace MIROLIX.Common.Types
{
    public class PPLineCollection : IEnumerable
    {
        public delegate void ItemAddedEventHandler(HRBaseObject item);

        /// <summary>
        /// Backing delegate for ItemAdded. It is null while nobody is subscribed, which is why Add
        /// checks it before invoking.
        /// </summary>
        private ItemAddedEventHandler _itemAddedEventHandler;

        public event ItemAddedEventHandler ItemAdded
        {
            add { _itemAddedEventHandler += value; }
            remove { _itemAddedEventHandler -= value; }
        }

        private ArrayList _PPLines = new ArrayList();

        #region Constructors

        public PPLineCollection()
        {
        }

        private PPLineCollection(ArrayList PPLines)
        {
            // ArrayList.Clone makes a shallow copy, so the new list can be reordered or shrunk on
            // its own while both collections share the same PPLine objects.
            this._PPLines = (ArrayList)PPLines.Clone();
        }

        #endregion

        public void Add(PPLine PPLine)
        {
            this._PPLines.Add(PPLine);
            if (_itemAddedEventHandler != null)
            {
                _itemAddedEventHandler(PPLine);
            }
        }

        public void Remove(PPLine PPLine)
        {
            this._PPLines.Remove(PPLine);
        }

        public void RemoveAt(int i)
        {
            this._PPLines.RemoveAt(i);
        }

        public int Count
        {
            get { return this._PPLines.Count; }
        }

        public PPLine this[int index]
        {
            get { return (PPLine)this._PPLines[index]; }
        }

        public PPLine this[DateTime date]
        {
            get
            {
                // Linear scan that returns the first line whose Date equals the argument exactly,
                // time part included, or null when none matches.
                foreach (PPLine PPLine in this._PPLines)
                {
                    if ((DateTime)PPLine.Date == date)
                    {
                        return PPLine;
                    }
                }
                return null;
            }
        }

        public void Reverse()
        {
            this._PPLines.Reverse();
        }

        public PPLineCollection Clone()
        {
            return new PPLineCollection(this._PPLines);
        }

        public PPLineCollection Take(int count)
        {
            PPLineCollection lines = new PPLineCollection();

            // Copies the first count lines in order. A count above Count makes the ArrayList
            // indexer throw ArgumentOutOfRangeException. The new collection has no subscribers, so
            // no ItemAdded fires here.
            for (int i = 0; i < count; i++)
            {
                lines.Add(this._PPLines[i] as PPLine);
            }

            return lines;
        }

        public int IndexOf(PPLine PPLine)
        {
            return this._PPLines.IndexOf(PPLine);
        }

        public void SortBy(string key)
        {
            // Sorts in place, so positions returned earlier by IndexOf or used with RemoveAt no
            // longer hold afterwards.
            this._PPLines.Sort(new HRBaseObjectComparer(key));
        }

        /// <summary>
        /// Gets an enumerator for this collection.
        /// </summary>
        /// <returns>Returns an enumerator for this collection.</returns>
        public IEnumerator GetEnumerator()
        {
            return this._PPLines.GetEnumerator();
        }

        internal bool Contains(PPLine pployLine)
        {
            return _PPLines.Contains(pployLine);
        }

        internal void Clear()
        {
            _PPLines.Clear();
        }

        public override bool Equals(object obj)
        {
            PPLineCollection otherCollection = obj as PPLineCollection;

            //  If we didn't get a PPLine collection, just return the default implementation
            if (null == otherCollection)
            {
                return base.Equals(obj);
            }

            //  If we got a collection, but it is not the same size as this one, they're clearly not equal
            if (otherCollection.Count != this.Count)
            {
                return false;
            }

            //  Now compare each item in the collection
            int i = 0;
            // Order matters: two collections holding the same lines in a different order compare
            // unequal.
            foreach (PPLine pployLine in this._PPLines)
            {
                PPLine other = otherCollection[i++];
                if ((pployLine.TrackCode != other.TrackCode) || (pployLine.Date != other.Date))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Hashes the line count, which Equals compares first, so equal collections hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Count;
        }
    }
}
