/*
 * Stores values under a pair of keys as a two-level dictionary: the outer map goes from the first
 * key to an inner map from the second key to a tuple holding both keys and the value. The indexer
 * setter creates inner maps on demand. Every read path (indexer get, TryGetValue, ContainsKey)
 * checks the outer map before the inner one, so a missing pair never throws. Enumeration walks the
 * outer map, then each inner map, and yields the stored tuples, so callers see each full key pair
 * alongside its value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace alnevan.galnelio.dictionary
{
    public class MultiKeyDictionary<Key1, Key2, Value> : IEnumerable<Tuple<Key1, Key2, Value>>
    {

        /// <summary>
        /// Inner entries keep both keys in the tuple so enumeration can yield them without a
        /// reverse lookup.
        /// </summary>
        private Dictionary<Key1, Dictionary<Key2, Tuple<Key1, Key2, Value>>> _data;

        public MultiKeyDictionary()
        {
            this._data = new Dictionary<Key1, Dictionary<Key2, Tuple<Key1, Key2, Value>>>();
        }

        public Value this[Key1 key1, Key2 key2]
        {
            get
            {
                Dictionary<Key2, Tuple<Key1, Key2, Value>> dataForKey1;
                Tuple<Key1, Key2, Value> dataForKey2;
                if (this._data.TryGetValue(key1, out dataForKey1) && dataForKey1.TryGetValue(key2, out dataForKey2))
                {
                    return dataForKey2.Item3;
                }
                else
                {
                    // A missing pair reads as default(Value), so a stored default looks the same
                    // here; use TryGetValue or ContainsKey to tell them apart.
                    return default(Value);
                }
            }
            set
            {
                Dictionary<Key2, Tuple<Key1, Key2, Value>> dataForKey1 = null;
                if (!this._data.TryGetValue(key1, out dataForKey1))
                {
                    dataForKey1 = new Dictionary<Key2, Tuple<Key1, Key2, Value>>();
                    this._data[key1] = dataForKey1;
                }

                // Assigning by index overwrites an existing pair, so Add replaces the tuple on a
                // duplicate instead of throwing.
                dataForKey1[key2] = new Tuple<Key1, Key2, Value>(key1, key2, value);
            }
        }

        public bool TryGetValue(Key1 key1, Key2 key2, out Value value)
        {
            Dictionary<Key2, Tuple<Key1, Key2, Value>> dataForKey1;
            Tuple<Key1, Key2, Value> dataForKey2;
            if (this._data.TryGetValue(key1, out dataForKey1) && dataForKey1.TryGetValue(key2, out dataForKey2))
            {
                value = dataForKey2.Item3;
                return true;
            }
            else
            {
                value = default(Value);
                return false;
            }
        }

        public bool ContainsKey(Key1 key1, Key2 key2)
        {
            Dictionary<Key2, Tuple<Key1, Key2, Value>> dataForKey1 = null;
            if (this._data.TryGetValue(key1, out dataForKey1))
            {
                return dataForKey1.ContainsKey(key2);
            }
            else
            {
                return false;
            }
        }

        public IEnumerable<Key1> GetPrimaryKeys()
        {
            // Returns the live key view, so it reflects later changes and still lists a first key
            // whose inner map Remove has emptied.
            return this._data.Keys;
        }

        public IEnumerable<Key2> GetSecondaryKeys(Key1 key1)
        {
            Dictionary<Key2, Tuple<Key1, Key2, Value>> secondaryKeys = null;
            if (this._data.TryGetValue(key1, out secondaryKeys))
            {
                // As an iterator, this lookup runs only when enumeration starts; an absent first
                // key yields nothing.
                foreach (Key2 secondaryKey in secondaryKeys.Keys)
                {
                    yield return secondaryKey;
                }
            }
        }

        public void Add(Key1 key1, Key2 key2, Value value)
        {
            this[key1, key2] = value;
        }

        public void Remove(Key1 key1, Key2 key2)
        {
            Dictionary<Key2, Tuple<Key1, Key2, Value>> dataForKey1;
            if (this._data.TryGetValue(key1, out dataForKey1))
            {
                // The inner map stays in place even when this empties it; Clear(key1) drops the
                // whole first key.
                dataForKey1.Remove(key2);
            }
        }

        public void Clear()
        {
            this._data.Clear();
        }

        public void Clear(Key1 key1)
        {
            this._data.Remove(key1);
        }

        public IEnumerator<Tuple<Key1, Key2, Value>> GetEnumerator()
        {
            foreach (var primaryKey in this._data.Keys)
            {
                Dictionary<Key2, Tuple<Key1, Key2, Value>> key2Values = this._data[primaryKey];
                foreach (Key2 secondaryKey in key2Values.Keys)
                {
                    // Order follows each level's Dictionary enumeration order; changing the
                    // dictionary while this runs makes Dictionary's enumerator throw.
                    yield return key2Values[secondaryKey];
                }
            }
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

    }

}
