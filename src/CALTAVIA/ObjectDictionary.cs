/*
 * Stores values as object under TK keys and offers a typed view through TV beside an untyped one
 * through IObjectDictionary. Typed reads convert with as, so a stored value that is not a TV reads
 * as null, and the indexer gives null for a missing key. The untyped members go through the same
 * dictionary as a non-generic IDictionary. Because of that, SetElem can store any value, and it
 * overwrites an existing key where Add throws.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
    [Serializable]
    public class ObjectDictionary<TK, TV> : IObjectDictionary where TV : class
    {
        private readonly Dictionary<TK, object> dict;

        public ObjectDictionary()
        {
            this.dict = new Dictionary<TK, object>();
        }

        public ObjectDictionary(IDictionary<TK, object> src)
        {
            this.dict = new Dictionary<TK, object>(src);
        }

        public ObjectDictionary(IEqualityComparer<TK> comparer)
        {
            this.dict = new Dictionary<TK, object>(comparer);
        }

        public ObjectDictionary(int size, IEqualityComparer<TK> comparer)
        {
            this.dict = new Dictionary<TK, object>(size, comparer);
        }

        public bool ContainsKey(TK key)
        {
            return this.dict.ContainsKey(key);
        }

        public TV this[TK key]
        {
            // Checks ContainsKey first, so a missing key yields null rather than
            // KeyNotFoundException.
            get => !this.dict.ContainsKey(key) ? default(TV) : this.dict[key] as TV;
        }

        public IEnumerable<TV> Values
        {
            get => this.dict.Values.Select(v => v as TV);
        }

        public IEnumerable<TK> Keys
        {
            get => this.dict.Keys;
        }

        public int Count
        {
            get => this.dict.Keys.Count;
        }

        /// <summary>
        /// The entries as key and typed value, in dictionary order; a value of another type comes
        /// out as null, as in Values.
        /// </summary>
        public IEnumerator<KeyValuePair<TK, TV>> GetEnumerator()
        {
            foreach (var pair in this.dict)
                yield return new KeyValuePair<TK, TV>(pair.Key, pair.Value as TV);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, whereas SetElem overwrites.
        /// </summary>
        public void Add(TK key, TV value)
        {
            this.dict.Add(key, value);
        }

        public bool ContainsObjectKey(object key)
        {
            var dict = this.GetDictionary();
            // Contains returns false for a key that is not of type TK.
            return dict.Contains(key);
        }

        public void SetElem(object key, object value)
        {
            var dict = this.GetDictionary();
            dict[key] = value;
        }

        /// <summary>
        /// The non-generic indexer returns null for a missing key instead of throwing.
        /// </summary>
        public object GetElem(object key)
        {
            var dict = this.GetDictionary();
            return dict[key];
        }

        /// <summary>
        /// Returns the first value in dictionary enumeration order that pred accepts, or null when
        /// none does or the dictionary is empty.
        /// </summary>
        public object GetElem(Predicate<object> pred)
        {
            var dict = this.GetDictionary();

            var enuerator = dict.Values.GetEnumerator();
            while(enuerator.MoveNext())
            {
                var elem = enuerator.Current;
                if (pred(elem))
                    return elem;
            }

            return null;
        }

        public void Clear()
        {
            var dict = this.GetDictionary();
            dict.Clear();
        }

        ICollection IObjectDictionary.Keys
        {
            get => this.GetDictionary().Keys;
        }

        ICollection IObjectDictionary.Values
        {
            get => this.GetDictionary().Values;
        }

        IDictionaryEnumerator IObjectDictionary.GetEnumerator()
        {
            // Yields DictionaryEntry items that carry the raw object values, not the TV casts.
            return ((IDictionary)this.dict).GetEnumerator();
        }

        private IDictionary GetDictionary()
        {
            return this.dict;
        }
    }
}
