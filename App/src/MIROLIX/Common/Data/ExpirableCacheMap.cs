/*
 * Keeps key-value pairs in a Dictionary but hides any whose value reports IsExpired: ContainsKey,
 * TryGetValue, the indexer, Keys, Values, Count, CopyTo and enumeration all skip them. Expired
 * entries stay in the inner dictionary until removed, overwritten or cleared. Expiry is checked on
 * every access, so an entry can disappear between two calls without any change to the map. Add and
 * the indexer never store a value that is already expired, and Keys and Values return new lists
 * built at the time of the call.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace MIROLIX.Common.Data
{
    internal class ExpirableCacheMap<TKey, TValue> :
        IDictionary<TKey, TValue>
        where TValue : class, App.Printing.IExpirable
    {
        #region nested classes
        /// <summary>
        /// Wraps the dictionary's enumerator and hides expired entries; like that enumerator, it
        /// fails if the map is changed during enumeration.
        /// </summary>
        private class ExpirableEnumerator :
            IEnumerator<KeyValuePair<TKey, TValue>>
        {
            public ExpirableEnumerator(Dictionary<TKey,TValue> map)
            {
                m_enum = map.GetEnumerator();
            }

            public KeyValuePair<TKey, TValue> Current
            {
                get
                {
                    return m_enum.Current;
                }
            }

            public void Dispose()
            {
                m_enum.Dispose();
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return m_enum.Current;
                }
            }

            /// <summary>
            /// Steps past every entry whose value is expired, so Current only lands on live ones,
            /// and returns false when the inner enumerator runs out, even mid-skip.
            /// </summary>
            public bool MoveNext()
            {
                if (!m_enum.MoveNext())
                {
                    return false;
                }

                KeyValuePair<TKey,TValue> cur = Current;
                while (cur.Value.IsExpired)
                {
                    if (!m_enum.MoveNext())
                    {
                        return false;
                    }
                    cur = Current;
                }

                return true;
            }

            public void Reset()
            {
                m_enum.Reset();
            }



            bool System.Collections.IEnumerator.MoveNext()
            {
                return MoveNext();
            }

            void System.Collections.IEnumerator.Reset()
            {
                Reset();
            }

            private IEnumerator<KeyValuePair<TKey, TValue>> m_enum;
        }
        #endregion

        public ExpirableCacheMap()
        {
        }

        #region IDictionary<TKey, TValue>
        /// <summary>
        /// Expired values are dropped without notice, so ContainsKey can be false right after Add.
        /// A key whose stored entry is still live throws; an expired stored entry is replaced.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            if (!value.IsExpired)
            {
                // ContainsKey is false for both a missing and an expired key, and removing the
                // expired one keeps the Add below from throwing for it.
                if (!ContainsKey(key))
                    m_map.Remove(key);
                m_map.Add(key, value);
            }
        }

        public bool ContainsKey(TKey key)
        {
            TValue value;
            if (!m_map.TryGetValue(key, out value))
            {
                return false;
            }

            return !value.IsExpired;
        }

        public ICollection<TKey> Keys
        {
            get 
            {
                List<TKey> list = new List<TKey>();
                foreach (KeyValuePair<TKey,TValue> pair in m_map)
                {
                    if (!pair.Value.IsExpired)
                    {
                        list.Add(pair.Key);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Removes the stored entry even when it has expired, so this can return true for a key
        /// ContainsKey reports absent.
        /// </summary>
        public bool Remove(TKey key)
        {
            return m_map.Remove(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            value = default(TValue);
            TValue thisValue;
            if (!m_map.TryGetValue(key, out thisValue))
            {
                return false;
            }

            if (!thisValue.IsExpired)
            {
                value = thisValue;
                return true;
            }
            return false;
        }

        public ICollection<TValue> Values
        {
            get 
            {
                List<TValue> list = new List<TValue>();
                foreach (KeyValuePair<TKey,TValue> pair in m_map)
                {
                    if (!pair.Value.IsExpired)
                    {
                        list.Add(pair.Value);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Unlike Dictionary, a missing or expired key yields null instead of throwing.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (!TryGetValue(key, out value))
                {
                    return default(TValue);
                }

                return value;
            }
            set
            {
                // An expired value is ignored and leaves any earlier entry for the key in place.
                if (!value.IsExpired)
                {
                    m_map[key] = value;
                }
            }
        }
        #endregion

        #region ICollection<KeyValuePair<TKey, TValue>>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            m_map.Clear();
        }

        /// <summary>
        /// Matches by the stored value's Equals, and only while that value is live.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue thisItem;
            if (!m_map.TryGetValue(item.Key, out thisItem))
            {
                return false;
            }

            if ((thisItem == null) && (item.Value == null))
            {
                return true;
            }
            else if (thisItem == null)
            {
                return false;
            }

            if (!thisItem.IsExpired)
            {
                return thisItem.Equals(item.Value);
            }
            return false;
        }

        /// <summary>
        /// Copies only live entries, packed from arrayIndex; the array needs room for them, which
        /// Count gives only if no value expires in between.
        /// </summary>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            int index = arrayIndex;
            foreach (KeyValuePair<TKey,TValue> item in m_map)
            {
                if (!item.Value.IsExpired)
                {
                    array[index++] = item;
                }
            }
        }

        /// <summary>
        /// Walks the whole map on each call and counts only live entries, so the result can drop
        /// without any change to the map.
        /// </summary>
        public int Count
        {
            get 
            {
                int count = 0;
                foreach (KeyValuePair<TKey,TValue> item in m_map)
                {
                    if (!item.Value.IsExpired)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        public bool IsReadOnly
        {
            get 
            {
                return false;
            }
        }

        /// <summary>
        /// Only the key is used; the stored value need not match item.Value.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return m_map.Remove(item.Key);
        }
        #endregion

        #region IEnumerable<KeyValuePair<TKey,TValue>>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return new ExpirableEnumerator(m_map);
        }
        #endregion

       #region IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new ExpirableEnumerator(m_map);
        }
        #endregion

        #region data members
        private Dictionary<TKey, TValue> m_map = new Dictionary<TKey, TValue>();
        #endregion
    }
}
