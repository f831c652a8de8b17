/*
 * Serializes ConfWorldBossLevelReward as a presence flag, the bonuses array, then level as a
 * 4-byte int. Write and Read mirror each other, LuaWrite uses the same order with the Lua array
 * writer, and the explicit IConfigSerializer members cast and forward.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWorldBossLevelRewardSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWorldBossLevelReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.level);
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// Passing an object of another type throws InvalidCastException from the cast; passing
        /// null casts to null and writes a single false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfWorldBossLevelReward)o);
        }

        public static ConfWorldBossLevelReward Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWorldBossLevelReward ret = new ConfWorldBossLevelReward();
            ret.bonuses = ArrayConfBonusSerializer.Read(o);
            ret.level = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWorldBossLevelReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.level);
        }
    }
}
