/*
 * Handles ConfHeroPotentialUnlock records: a presence flag, the conditions array, the integer id
 * and two cost arrays. Read and Write are the round-trip pair used via IConfigSerializer. LuaWrite
 * follows the same order but sends every nested array to its serializer's LuaWrite, so besides the
 * presence flag only id is written the same way by every path.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialUnlockSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialUnlock d)
        {
			o.Write(d != null);
            if (d == null) return;
            ArrayConfHeroPotentialSlotUnlockConditionSerializer.LuaWrite(o, d.conditions);
            o.Write(d.id);
            ArrayConfCostSerializer.LuaWrite(o, d.item_costs);
            ArrayConfCostSerializer.LuaWrite(o, d.slot_costs);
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
            Write(writer, (ConfHeroPotentialUnlock)o);
        }

        public static ConfHeroPotentialUnlock Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialUnlock t = new ConfHeroPotentialUnlock();
            t.conditions = ArrayConfHeroPotentialSlotUnlockConditionSerializer.Read(o);
            t.id = o.ReadInt32();
            // item_costs and slot_costs share ArrayConfCostSerializer, so the stream cannot tell
            // them apart, and their order must match in all three methods.
            t.item_costs = ArrayConfCostSerializer.Read(o);
            t.slot_costs = ArrayConfCostSerializer.Read(o);

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialUnlock d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfHeroPotentialSlotUnlockConditionSerializer.Write(o, d.conditions);
            o.Write(d.id);
            ArrayConfCostSerializer.Write(o, d.item_costs);
            ArrayConfCostSerializer.Write(o, d.slot_costs);
        }
    }
}
