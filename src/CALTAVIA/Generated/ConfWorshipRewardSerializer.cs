/*
 * Serializes a weighted ConfWorshipReward as a presence flag, the nested bonus through
 * ConfBonusSerializer, then id and weight as 4-byte ints. Read and Write mirror each other, and
 * LuaWrite repeats the order for the Lua stream.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWorshipRewardSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWorshipReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            o.Write(d.id);
            o.Write(d.weight);
        }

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
            Write(writer, (ConfWorshipReward)o);
        }

        public static ConfWorshipReward Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWorshipReward ret = new ConfWorshipReward();
            // The bonus is read before id and weight because Write emits it first.
            // ConfBonusSerializer consumes however many bytes its record takes, and the two ints
            // follow directly after.
            ret.bonus = ConfBonusSerializer.Read(o);
            ret.id = o.ReadInt32();
            ret.weight = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWorshipReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ConfBonusSerializer.Write(o, d.bonus);
            o.Write(d.id);
            o.Write(d.weight);
        }
    }
}
