/*
 * Extension methods over IDictionary that tolerate a null dictionary: lookup with a fallback,
 * get-or-insert, add, and bulk copy. On a null dictionary each one skips the dictionary work and
 * just returns a value or does nothing.
 */
using System;
using System.Collections.Generic;

namespace Unique
{
    public static class ExtendedIDictionary
    {
        public static Value GetEx<Key, Value>(this IDictionary<Key, Value> dict, Key key)
        {
            return GetEx(dict, key, default(Value));
        }

        /// <summary>
        /// This returns defaultValue both for a null dictionary and for a missing key, so the
        /// caller cannot tell the two cases apart.
        /// </summary>
        public static Value GetEx<Key, Value>(this IDictionary<Key, Value> dict, Key key, Value defaultValue)
        {
            if (dict != null)
            {
                Value v;
                if (dict.TryGetValue(key, out v))
                {
                    return v;
                }
            }
            return defaultValue;
        }

        public static Value SetDefaultEx<Key, Value>(this IDictionary<Key, Value> dict, Key key)
        {
            return SetDefaultEx(dict, key, default(Value));
        }

        /// <summary>
        /// This inserts defaultValue under a missing key and returns whatever is stored for the key
        /// afterwards. On a null dictionary it returns default(Value), not defaultValue.
        /// </summary>
        public static Value SetDefaultEx<Key, Value>(this IDictionary<Key, Value> dict, Key key, Value defaultValue)
        {
            if (dict != null)
            {
                Value v;
                if (!dict.TryGetValue(key, out v))
                {
                    v = defaultValue;
                    dict.Add(key, v);
                }
                return v;
            }
            return default(Value);
        }

        public static Value AddEx<Key, Value>(this IDictionary<Key, Value> dict, Key key, Value v)
        {
            if (dict != null)
            {
                // Add throws on a key that is already present, for example in Dictionary. The
                // method returns v even when dict is null and nothing was added.
                dict.Add(key, v);
            }
            return v;
        }

        public static void AddRangeEx<Key, Value>(this IDictionary<Key, Value> dictTo, IDictionary<Key, Value> dictFrom) where Key : IComparable
        {
            if (dictTo != null && dictFrom != null)
            {
                foreach (var b in dictFrom)
                {
                    // Indexer assignment overwrites, so on a shared key the value from dictFrom
                    // replaces the one in dictTo.
                    dictTo[b.Key] = b.Value;
                }
            }
        }
    }
}
