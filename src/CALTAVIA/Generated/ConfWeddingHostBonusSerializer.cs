/*
 * Converts a ConfWeddingHostBonus to and from a binary stream: a presence flag, then the bonuses
 * array through ArrayConfBonusSerializer, then contribution as a 4-byte int. Read and Write mirror
 * each other, and the explicit IConfigSerializer members forward untyped calls to them.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingHostBonusSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingHostBonus d)
        {
            // The leading flag lets a null record round-trip: false is written alone, and Read
            // then returns null without consuming more bytes.
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.contribution);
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
            Write(writer, (ConfWeddingHostBonus)o);
        }

        public static ConfWeddingHostBonus Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWeddingHostBonus ret = new ConfWeddingHostBonus();
            ret.bonuses = ArrayConfBonusSerializer.Read(o);
            ret.contribution = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWeddingHostBonus d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.contribution);
        }
    }
}
