/*
 * Reads and writes an int-keyed ObjectDictionary of ConfSentence values as a presence flag, an
 * int32 count and count pairs of int32 key plus the value encoded by ConfSentenceSerializer. Read
 * follows that layout exactly and adds each pair to a dictionary that uses the shared
 * Int32EqualityComparer. The IConfigSerializer members forward to the static methods.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfSentenceSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Any other type throws InvalidCastException on this cast; null is written as absent.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfSentence>)o); }


        public static ObjectDictionary<int, ConfSentence> Read(System.IO.BinaryReader o)
        {
            // A false flag is the whole encoding of null, so nothing more is read.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfSentence> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfSentence>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfSentence v;
                v = ConfSentenceSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfSentence> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Entries go out in Keys order after the count, which is the sequence Read expects.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfSentenceSerializer.Write(o, v);
            }
        }
    }
}
