/*
 * Moves an int-keyed ObjectDictionary of ConfRobotFeature values between memory and a binary
 * stream, with the static Read and Write doing the work and the interface members forwarding to
 * them. The layout is one boolean for null or present, an int32 count, and then count pairs of
 * int32 key plus the value bytes produced by ConfRobotFeatureSerializer.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotFeatureSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null rather than an array, so callers reading Fields must handle null.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException for any other dictionary type; a null object casts
        /// to null and is written as the absent flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotFeature>)o); }


        public static ObjectDictionary<int, ConfRobotFeature> Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotFeature> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotFeature>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotFeature v;
                v = ConfRobotFeatureSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotFeature> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Entries go out in whatever order Keys yields them, and Read adds them back in that
            // same sequence.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotFeatureSerializer.Write(o, v);
            }
        }
    }
}
