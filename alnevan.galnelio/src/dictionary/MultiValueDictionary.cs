/*
 * Maps each key to an ordered list of values that may repeat. When the constructor flag is set,
 * Add skips a value the key's list already holds. Lists are created on the first Add or Set for a
 * key and kept when emptied; only Clear() removes keys. The indexer and enumerator hand out the
 * live lists, so later changes for a key show through earlier references. GetKeys(value) scans
 * every list to answer the reverse lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.dictionary
{
    public class MultiValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>
    {
        private static readonly List<TValue> _empty = new List<TValue>();
        private readonly Dictionary<TKey, List<TValue>> _data;
        /// <summary>
        /// Only Add reads this flag. Set stores setValues as given, duplicates included, whatever
        /// the flag.
        /// </summary>
        private bool _newValueOrReferenceOnly;

        public MultiValueDictionary(bool newValueOrReferenceOnly)
        {
            _data = new Dictionary<TKey, List<TValue>>();
            _newValueOrReferenceOnly = newValueOrReferenceOnly;
        }

        public MultiValueDictionary()
            : this(false)
        {
        }

        public void Add(TKey key, TValue value)
        {
            List<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // With the flag on, the value counts as present when an entry is null and the
                // value is null, or when an entry's Equals returns true for it. With the flag off
                // every Add appends, so adding 5 twice gives [5, 5].
                if (_newValueOrReferenceOnly
                    && existingValue.Count > 0
                    && existingValue.Any(v => (v == null && value == null) || (v != null && v.Equals(value))))
                {
                    // do nothing, value is already there
                }
                else
                    existingValue.Add(value);
            }
            else
            {
                // A new key always stores the value, even with the flag on, since there is nothing
                // to compare against.
                _data.Add(key, new List<TValue> { value });
            }
        }

        public void Set(TKey key, IEnumerable<TValue> setValues)
        {
            List<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // The list object is kept, so references taken earlier through the indexer see the
                // new contents. setValues is copied first, so it may be a view of that same list.
                List<TValue> newValues = setValues.ToList();
                existingValue.Clear();
                existingValue.AddRange(newValues);
            }
            else
            {
                existingValue = new List<TValue>(setValues);
                _data.Add(key, existingValue);
            }
        }

        public void RemoveValue(TKey key, TValue value)
        {
            List<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // List.Remove drops only the first equal entry, so removing 5 from [5, 7, 5]
                // leaves [7, 5]. A missing key or value is ignored.
                existingValue.Remove(value);
            }
        }

        /// <param name="predicate">Remove the values which meet the predicate from the list.</param>
        public void RemoveAll(TKey key, Func<TValue, bool> predicate)
        {
            List<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // Walks backwards so RemoveAt does not shift entries not yet visited. For [a, b,
                // b] removing b: i=2 gives [a, b], i=1 gives [a], and i=0 keeps a.
                for (int i = existingValue.Count - 1; i >= 0; i--)
                {
                    TValue value = existingValue[i];

                    if (predicate(value))
                        existingValue.RemoveAt(i);
                }
            }
        }

        public bool ContainsKey(TKey key)
        {
            return _data.ContainsKey(key);
        }

        public bool HasValues()
        {
            return _data.Count > 0;
        }

        public bool HasValues(TKey key)
        {
            // Returns false for an unknown key and for a key whose list has been emptied.
            return _data.ContainsKey(key) && _data[key].Count > 0;
        }

        public bool Exists(TKey key, TValue value)
        {
            return ContainsKey(key) && _data[key].Contains(value);
        }

        public IEnumerable<TKey> GetKeys(TValue value)
        {
            // A lazy linear scan over every key. It yields nothing until enumerated and throws if
            // the dictionary's keys change while it runs.
            foreach (KeyValuePair<TKey, List<TValue>> entry in this._data)
            {
                if (entry.Value != null && entry.Value.Contains(value))
                {
                    yield return entry.Key;
                }
            }
        }

        public IEnumerable<TValue> this[TKey key]
        {
            get
            {
                if (!this._data.ContainsKey(key))
                {
                    return _empty;
                }

                // Returns the stored list itself, so the caller sees later changes to it.
                return this._data[key];
            }
        }

        public IEnumerable<TKey> GetKeys()
        {
            return this._data.Keys;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<TKey, IEnumerable<TValue>>> GetEnumerator()
        {
            foreach (TKey key in this._data.Keys)
            {
                yield return new KeyValuePair<TKey, IEnumerable<TValue>>(key, this._data[key]);
            }
        }

        public void Clear()
        {
            this._data.Clear();
        }

        public void Clear(TKey key)
        {
            List<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // Keeps the key with an empty list, so ContainsKey stays true while HasValues(key)
                // turns false.
                existingValue.Clear();
            }
        }
    }
}
