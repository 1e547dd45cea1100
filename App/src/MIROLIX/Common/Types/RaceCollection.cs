/*
 * Holds the loaded races in one ArrayList, in the order they are added. Races are found by object
 * or by track abbreviation, sorted in place by a comparer or a stored value, and Clone returns a
 * new list over the same race objects.
 */
using System;
using System.Collections;

namespace MIROLIX.Common.Types
{
    public class RaceCollection : IEnumerable
    {
        private ArrayList _races = new ArrayList();

        public RaceCollection()
        {
        }

        private RaceCollection(ArrayList races)
        {
            // Shallow copy, as PPLineCollection.Clone: the races themselves are shared.
            this._races = (ArrayList)races.Clone();
        }

        public void Add(Race race)
        {
            this._races.Add(race);
        }

        /// <summary>
        /// Does the same as Add. Neither checks for duplicates, so a race added twice is listed
        /// twice.
        /// </summary>
        public void AddRace(Race race)
        {
            Add(race);
        }

        public void Clear()
        {
            this._races.Clear();
        }

        public RaceCollection Clone()
        {
            return new RaceCollection(this._races);
        }

        public bool Contains(Race race)
        {
            return this._races.Contains(race);
        }

        public int Count
        {
            get { return this._races.Count; }
        }

        public Race this[int index]
        {
            get { return (Race)this._races[index]; }
        }

        public int IndexOf(Race race)
        {
            return this._races.IndexOf(race);
        }

        /// <summary>
        /// The index of the first race at the track, or -1.
        /// </summary>
        public int IndexOf(string track)
        {
            // Scans in the current order and compares abbreviations with ordinal, case-sensitive
            // ==, so after a Sort the first match can be a different race.
            for (int i = 0; i < this._races.Count; i++)
            {
                if (this[i].Track.Abbreviation == track)
                {
                    return i;
                }
            }
            return -1;
        }

        public int FindIndex(string track)
        {
            return IndexOf(track);
        }

        public void Sort(IComparer comparer)
        {
            this._races.Sort(comparer);
        }

        public void Sort(string key)
        {
            // Values of the same IComparable type are compared directly; values of mixed types are
            // compared by their text in the current culture.
            this._races.Sort(new HRBaseObjectComparer(key));
        }

        public IEnumerator GetEnumerator()
        {
            return this._races.GetEnumerator();
        }
    }
}
