/*
 * Converts string-keyed dictionaries to and from an array of string key/value pair objects marked
 * [Serializable], so they can be written by serializers that honour that attribute. Every value is
 * flattened with ToString, so a round trip gives back strings rather than the original value
 * types.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    [Serializable]
    public class StringSerializedDictionary
    {
        private readonly StringKeyValuePair[] items;

        /// <summary>
        /// A null dictionary yields an empty array, so ConvertToDictionary later returns an empty
        /// dictionary instead of failing.
        /// </summary>
        public StringSerializedDictionary(Dictionary<string, object> dict)
        {
            if (null == dict)
            {
                items = new StringKeyValuePair[0];
            }
            else
            {
                items = new StringKeyValuePair[dict.Count];
                int i = 0;
                foreach (var kv in dict)
                {
                    items[i] = new StringKeyValuePair(kv.Key, kv.Value);
                    ++i;
                }
            }
        }
        public Dictionary<string, object> ConvertToDictionary()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            var count = items.Length;
            for (int i = 0; i < count; ++i)
            {
                var item = items[i];
                // Indexer assignment means a repeated key keeps the last value instead of
                // throwing.
                dict[item.Key] = item.Value;
            }
            return dict;
        }
    }
    [Serializable]
    public class StringKeyValuePair
    {
        public string Key { get; private set; }
        public string Value { get; private set; }

        public StringKeyValuePair(string key, object value)
        {
            Key = key;
            Value = value.ToString();
        }
    }
}
