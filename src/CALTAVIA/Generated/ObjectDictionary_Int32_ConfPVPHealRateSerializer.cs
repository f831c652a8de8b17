/*
 * Reads and writes an int-keyed ObjectDictionary of Metadata.ConfPVPHealRate, with
 * ConfPVPHealRateSerializer encoding each value. The layout is a presence flag, an Int32 count and
 * key and value pairs, and Read follows exactly the order Write uses.
 */
using Metadata;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfPVPHealRateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // The cast throws InvalidCastException for any other type; null casts through and
            // becomes a single false byte.
            Write(writer, (ObjectDictionary<int, Metadata.ConfPVPHealRate>)o);
        }

        public static ObjectDictionary<int, Metadata.ConfPVPHealRate> Read(BinaryReader o)
        {
            // On a false flag only that byte is consumed and null comes back.
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, Metadata.ConfPVPHealRate> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, Metadata.ConfPVPHealRate>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                Metadata.ConfPVPHealRate __ = ConfPVPHealRateSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, Metadata.ConfPVPHealRate> d)
        {
            // Writing the flag first keeps null distinct from an empty dictionary.
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfPVPHealRateSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
