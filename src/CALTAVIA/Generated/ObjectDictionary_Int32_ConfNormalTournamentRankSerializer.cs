/*
 * Encodes an int-keyed ObjectDictionary of ConfNormalTournamentRank to a stream and back, with
 * ConfNormalTournamentRankSerializer covering the values. The static Read and Write carry the
 * format, and the explicit interface members expose them to callers that only know
 * IConfigSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfNormalTournamentRankSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null, so no field metadata is reported for this type.
        /// </summary>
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
            Write(writer, (ObjectDictionary<int, ConfNormalTournamentRank>)o);
        }

        public static ObjectDictionary<int, ConfNormalTournamentRank> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfNormalTournamentRank> _d = null;
            int j = o.ReadInt32();
            // Capacity comes from the stored count, and keys compare with the shared
            // Int32EqualityComparer instance.
            _d = new ObjectDictionary<int, ConfNormalTournamentRank>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                ConfNormalTournamentRank __ = ConfNormalTournamentRankSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfNormalTournamentRank> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            // Pairs follow the Keys enumeration; Read does not depend on their order.
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfNormalTournamentRankSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
