/*
 * Serializes ConfWorldBossRankingReward as a presence flag, the bonuses array, then id and
 * min_rank as 4-byte ints. Read expects exactly the sequence Write emits, and LuaWrite repeats
 * that sequence for the Lua stream.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWorldBossRankingRewardSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWorldBossRankingReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.min_rank);
        }

        /// <summary>
        /// Fields returns null rather than a descriptor array, so callers of the interface get no
        /// per-field layout from this serializer.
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
            Write(writer, (ConfWorldBossRankingReward)o);
        }

        public static ConfWorldBossRankingReward Read(BinaryReader o)
        {
            // On a false flag nothing else is consumed, so the reader stays positioned at the
            // start of the next record.
            if (!o.ReadBoolean()) { return null; }
            ConfWorldBossRankingReward ret = new ConfWorldBossRankingReward();
            ret.bonuses = ArrayConfBonusSerializer.Read(o);
            ret.id = o.ReadInt32();
            ret.min_rank = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWorldBossRankingReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.min_rank);
        }
    }
}
