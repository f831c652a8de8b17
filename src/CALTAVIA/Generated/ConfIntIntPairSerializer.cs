/*
 * Converts a pair of ints to and from a binary stream as a bool presence flag followed by first
 * and second, each a 4-byte int. For example, the pair (3, 7) is written as 9 bytes: a 1 flag,
 * then 3, then 7.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfIntIntPairSerializer:IConfigSerializer
    {
        /// <summary>
        /// No field metadata is provided for this type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfIntIntPair)o);
        }
        public static ConfIntIntPair Read(BinaryReader o)
        {
            // A null pair takes a single byte, and Read returns null after reading just that byte.
            if(!o.ReadBoolean())
                return null;
            ConfIntIntPair d = new ConfIntIntPair();
            d.first = o.ReadInt32();
            d.second = o.ReadInt32();

            return d;
        }
        public static void Write(BinaryWriter o, ConfIntIntPair d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            o.Write(d.first);
            // second follows first; swapping the writes without changing Read would swap the
            // pair's values on load.
            o.Write(d.second);
        }
    }
}
