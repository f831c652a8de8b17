/*
 * Serializes the nested ConfHeroPotentialConst.LotteryCost type: a presence flag, then
 * default_cost, luck_value and material_cost, with both costs going through ConfCostSerializer.
 * LuaWrite keeps Write's order and differs only by calling ConfCostSerializer.LuaWrite for the two
 * costs.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialConst_LotteryCostSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialConst.LotteryCost d)
        {
			o.Write(d != null);
            if (d == null) return;
            ConfCostSerializer.LuaWrite(o, d.default_cost);
            o.Write(d.luck_value);
            ConfCostSerializer.LuaWrite(o, d.material_cost);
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
            Write(writer, (ConfHeroPotentialConst.LotteryCost)o);
        }

        public static ConfHeroPotentialConst.LotteryCost Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialConst.LotteryCost t = new ConfHeroPotentialConst.LotteryCost();
            // default_cost and material_cost share a type and are separated only by the 4-byte
            // luck_value. Keeping all three in the same order in Read, Write and LuaWrite is what
            // stops the two costs from swapping.
            t.default_cost = ConfCostSerializer.Read(o);
            t.luck_value = o.ReadInt32();
            t.material_cost = ConfCostSerializer.Read(o);

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialConst.LotteryCost d)
        {
            o.Write(d != null);
            if (d == null) return;
            ConfCostSerializer.Write(o, d.default_cost);
            o.Write(d.luck_value);
            ConfCostSerializer.Write(o, d.material_cost);
        }
    }
}
