/*
 * Serializes an int-keyed ObjectDictionary of ConfNormalTournamentLoseStreak through
 * IConfigSerializer, passing each value to ConfNormalTournamentLoseStreakSerializer. The format is
 * a presence byte, then an Int32 count, then for each entry an Int32 key and the value's own
 * bytes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfNormalTournamentLoseStreakSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// Casts to the concrete dictionary type, throwing InvalidCastException on a mismatch, and
        /// hands off to the static Write; null is written as a false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfNormalTournamentLoseStreak>)o);
        }

        public static ObjectDictionary<int, ConfNormalTournamentLoseStreak> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfNormalTournamentLoseStreak> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfNormalTournamentLoseStreak>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                ConfNormalTournamentLoseStreak __ = ConfNormalTournamentLoseStreakSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfNormalTournamentLoseStreak> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            // The count is written ahead of the pairs so Read knows how many to take.
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfNormalTournamentLoseStreakSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
