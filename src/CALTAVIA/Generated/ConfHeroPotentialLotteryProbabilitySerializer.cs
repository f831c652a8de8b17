/*
 * Handles ConfHeroPotentialLotteryProbability records: a presence flag followed by bag_id, id,
 * item_id and weight, all Int32. Write, Read and LuaWrite use the same order, and since no nested
 * serializer is involved, LuaWrite's output equals Write's. A present record is 17 bytes (1 + 4 ×
 * 4), and a null one is a single false byte.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialLotteryProbabilitySerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialLotteryProbability d)
        {
			o.Write(d != null);
            if (d == null) return;
            o.Write(d.bag_id);
            o.Write(d.id);
            o.Write(d.item_id);
            o.Write(d.weight);
        }


        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHeroPotentialLotteryProbability)o);
        }

        public static ConfHeroPotentialLotteryProbability Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialLotteryProbability t = new ConfHeroPotentialLotteryProbability();
            // All four fields have the same type, so the stream alone cannot reveal a reordering;
            // Read's sequence must match both writers exactly.
            t.bag_id = o.ReadInt32();
            t.id = o.ReadInt32();
            t.item_id = o.ReadInt32();
            t.weight = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialLotteryProbability d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.bag_id);
            o.Write(d.id);
            o.Write(d.item_id);
            o.Write(d.weight);
        }
    }
}
