/*
 * Maps each key to a set of distinct values, creating the set on the first Add or Set for that key
 * and keeping it afterwards even when it is emptied. Readers get the live set through the indexer
 * or the enumerator rather than a copy. Later Add, Set, RemoveValue, RemoveAll and Clear(key)
 * calls on that key therefore show through references taken earlier. Only Clear() drops keys;
 * every other removal leaves the key with a possibly empty set, so ContainsKey and HasValues(key)
 * can disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.dictionary
{
    public class MultiHashedValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, IEnumerable<TValue>>>
    {
        /// <summary>
        /// Shared by every instance with the same TValue and returned for missing keys, so readers
        /// never get null.
        /// </summary>
        private static readonly HashSet<TValue> _empty = new HashSet<TValue>();
        private readonly Dictionary<TKey, HashSet<TValue>> _data;

        public MultiHashedValueDictionary()
        {
            _data = new Dictionary<TKey, HashSet<TValue>>();
        }

        public void Add(TKey key, TValue value)
        {
            HashSet<TValue> existingValue;
            // A new key gets a one-element set. An existing key's set ignores a value it already
            // holds, so adding the same pair twice leaves one copy.
            if (_data.TryGetValue(key, out existingValue))
            {
                if (!existingValue.Contains(value))
                {
                    existingValue.Add(value);
                }
            }
            else
            {
                _data.Add(key, new HashSet<TValue> { value });
            }
        }

        public void Set(TKey key, IEnumerable<TValue> setValues)
        {
            HashSet<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // Reuses the existing set, so an enumerable taken earlier from the indexer sees
                // the new values. setValues is copied first, so it may be a view of that same set.
                List<TValue> newValues = setValues.ToList();
                existingValue.Clear();
                foreach (TValue setValue in newValues)
                {
                    existingValue.Add(setValue);
                }
            }
            else
            {
                // Duplicates in setValues collapse here, so [1, 1, 2] stores {1, 2}.
                existingValue = new HashSet<TValue>(setValues);
                _data.Add(key, existingValue);
            }
        }

        public void RemoveValue(TKey key, TValue value)
        {
            HashSet<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // A missing key or a missing value is ignored, and the key stays even if its set
                // becomes empty.
                existingValue.Remove(value);
            }
        }

        /// <param name="predicate">Remove the values which meet the predicate from the list.</param>
        public void RemoveAll(TKey key, Func<TValue, bool> predicate)
        {
            HashSet<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // ToList takes a snapshot of the matches first, because removing from a HashSet
                // while enumerating it would throw InvalidOperationException.
                foreach (TValue existing in existingValue.Where(predicate).ToList())
                {
                    existingValue.Remove(existing);
                }
            }
        }

        public bool ContainsKey(TKey key)
        {
            return _data.ContainsKey(key);
        }

        public bool HasValues()
        {
            // Counts keys, not values, so this returns true while a key remains whose set has been
            // emptied.
            return _data.Count > 0;
        }

        public bool HasValues(TKey key)
        {
            // Returns false both for an unknown key and for a key left with an empty set.
            return _data.ContainsKey(key) && _data[key].Count > 0;
        }

        public bool Exists(TKey key, TValue value)
        {
            return ContainsKey(key) && _data[key].Contains(value);
        }

        public IEnumerable<TValue> this[TKey key]
        {
            get
            {
                if (!_data.ContainsKey(key))
                {
                    return _empty;
                }

                // Returns the stored set itself, not a copy.
                return _data[key];
            }
        }

        public IEnumerable<TKey> GetKeys()
        {
            return _data.Keys;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<TKey, IEnumerable<TValue>>> GetEnumerator()
        {
            foreach (TKey key in _data.Keys)
            {
                // Each pair carries the live set. Adding a new key or calling Clear() while this
                // loop runs makes the Keys enumeration throw.
                yield return new KeyValuePair<TKey, IEnumerable<TValue>>(key, _data[key]);
            }
        }

        public void Clear()
        {
            _data.Clear();
        }

        public void Clear(TKey key)
        {
            HashSet<TValue> existingValue;
            if (_data.TryGetValue(key, out existingValue))
            {
                // Empties the set but keeps the key, unlike Clear(), so ContainsKey stays true.
                existingValue.Clear();
            }
        }
    }
}
