/*
 * Holds a race's horses in one ArrayList, in the order they are added, and finds them by position
 * or by name. SortBy, Reverse and RemoveScratched change this list in place, while Copy returns a
 * new list over the same horse objects.
 */
using System;
using System.Collections;

namespace MIROLIX.Common.Types
{
    public class HorseCollection : IEnumerable
    {
        private ArrayList _horses = new ArrayList();

        public HorseCollection()
        {
        }

        private HorseCollection(ArrayList horses)
        {
            // Shallow copy: sorting or removing from the copy leaves this collection as it is.
            this._horses = (ArrayList)horses.Clone();
        }

        public void Add(Horse horse)
        {
            this._horses.Add(horse);
        }

        public void Remove(Horse horse)
        {
            this._horses.Remove(horse);
        }

        public int Count
        {
            get { return this._horses.Count; }
        }

        public Horse this[int index]
        {
            get { return (Horse)this._horses[index]; }
        }

        /// <summary>
        /// The horse with the name, compared as Horse.Equals does, or null.
        /// </summary>
        public Horse this[string name]
        {
            // Returns the first horse whose Name matches ignoring case under the invariant
            // culture, so "Lucky Star" finds "LUCKY STAR"; returns null when none matches.
            get
            {
                foreach (Horse horse in this._horses)
                {
                    if (horse.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return horse;
                    }
                }
                return null;
            }
        }

        public int IndexOf(Horse horse)
        {
            return this._horses.IndexOf(horse);
        }

        public HorseCollection Copy()
        {
            return new HorseCollection(this._horses);
        }

        public void RemoveScratched()
        {
            // Walks backwards so that RemoveAt only shifts entries already checked; a forward loop
            // would skip the horse after each removal.
            for (int i = this._horses.Count - 1; i >= 0; i--)
            {
                if (this[i].IsScratched)
                {
                    this._horses.RemoveAt(i);
                }
            }
        }

        public void SortBy(string key)
        {
            // Sorts in place by the value each horse holds under the key. ArrayList.Sort is not
            // stable, so horses with equal values may change order.
            this._horses.Sort(new HRBaseObjectComparer(key));
        }

        public void Reverse()
        {
            this._horses.Reverse();
        }

        public IEnumerator GetEnumerator()
        {
            return this._horses.GetEnumerator();
        }
    }
}
