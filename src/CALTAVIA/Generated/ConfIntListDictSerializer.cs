/*
 * Converts an int key with a list of ints to and from a binary stream. The layout is a bool
 * presence flag, a 4-byte key, then the list through ListInt32Serializer. Read consumes them in
 * the same order.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfIntListDictSerializer:IConfigSerializer
    {
        /// <summary>
        /// Returns null; this type has no field metadata.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfIntListDict)o);
        }
        public static ConfIntListDict Read(BinaryReader o)
        {
            // For a false flag, no key or list follows in the stream.
            if(!o.ReadBoolean())
                return null;
            ConfIntListDict d = new ConfIntListDict();
            d.key = o.ReadInt32();
            // The list comes after the key and is read by its own serializer, so the key must be
            // read first for the bytes to line up.
            d.values = ListInt32Serializer.Read(o);

            return d;
        }
        public static void Write(BinaryWriter o, ConfIntListDict d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            o.Write(d.key);
            // The key is written before the list, matching Read.
            ListInt32Serializer.Write(o, d.values);
        }
    }
}
