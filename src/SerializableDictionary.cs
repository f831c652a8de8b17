/*
 * A generic dictionary that can be saved to and loaded from XML as a flat run of alternating key
 * and value elements. Each key type and each value type gets its own XmlSerializer, created on
 * first use and shared by every instance with the same type arguments. The dictionary also offers
 * untyped object-based members for IObjectDictionary, each routed through the non-generic
 * IDictionary view. ReadXml expects exactly the pair sequence WriteXml produces.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Collections.Generic;
using LitJson;
using Debug = UnityEngine.Debug;
using CALTAVIA;

[System.Serializable]
[System.Xml.Serialization.XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, System.Xml.Serialization.IXmlSerializable, IObjectDictionary {

    #region construction function
    public SerializableDictionary() : base() { }
    public SerializableDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }
    public SerializableDictionary(int capacity) : base(capacity) { }
    public SerializableDictionary(int capacity, IEqualityComparer<TKey> equalityComparer) : base(capacity, equalityComparer) { }
    protected SerializableDictionary(

    SerializationInfo info,
    StreamingContext ctx

)

        : base(info, ctx) { }
    #endregion

    #region private member

    /// <summary>
    /// Static fields in a generic class exist once per closed type, so a string-to-int dictionary
    /// and an int-to-string one keep separate serializers.
    /// </summary>
    private static System.Xml.Serialization.XmlSerializer keySerializer = null;
    private static System.Xml.Serialization.XmlSerializer valueSerializer = null;

    private static System.Xml.Serialization.XmlSerializer KeySerializer {
        get {
            if (keySerializer == null)
                keySerializer = new System.Xml.Serialization.XmlSerializer(typeof(TKey));
            return keySerializer;
        }
    }

    private static System.Xml.Serialization.XmlSerializer ValueSerializer {
        get {
            if (valueSerializer == null) {
                valueSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TValue));
            }

            return valueSerializer;
        }
    }

    #endregion

    #region IXmlSerializable Members

    public System.Xml.Schema.XmlSchema GetSchema() {
        return null;
    }

    /// <summary>
    /// An empty element holds zero pairs. Otherwise every key must be followed directly by its
    /// value, and Add throws on a repeated key, leaving the pairs read before it in the dictionary.
    /// </summary>
    public void ReadXml(System.Xml.XmlReader reader) {
        if (reader.IsEmptyElement) {
            reader.Read();
        }
        else {
            reader.Read();
            // MoveToContent skips whitespace and comments, so each pass sees either the next key
            // element or the closing tag.
            while (reader.MoveToContent() != System.Xml.XmlNodeType.EndElement) {
                var key = (TKey)KeySerializer.Deserialize(reader);
                var value = (TValue)ValueSerializer.Deserialize(reader);
                this.Add(key, value);
            }
            reader.ReadEndElement();
        }
    }

    /// <summary>
    /// Writes no wrapping element of its own, only key then value for each entry in enumeration
    /// order.
    /// </summary>
    public void WriteXml(System.Xml.XmlWriter writer) {
        foreach (TKey key in this.Keys) {
            TValue value = this[key];
            KeySerializer.Serialize(writer, key, XMLUtil.DefaultNamespace);
            ValueSerializer.Serialize(writer, value, XMLUtil.DefaultNamespace);
        }
    }
    #endregion

    #region
    public bool ContainsObjectKey(object key) {
        return (this as IDictionary).Contains(key);
    }

    /// <summary>
    /// The indexer adds a missing key or replaces the value of an existing one.
    /// </summary>
    public void SetElem(object key, object value) {
        (this as IDictionary)[key] = value;
    }

    public object GetElem(object key) {
        return (this as IDictionary)[key];
    }

    ICollection IObjectDictionary.Keys {get { return (this as IDictionary).Keys; }}
    ICollection IObjectDictionary.Values {get { return (this as IDictionary).Values; }}
    IDictionaryEnumerator IObjectDictionary.GetEnumerator() { return (this as IDictionary).GetEnumerator(); }
    #endregion
}
