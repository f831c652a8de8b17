/*
 * Handles ConfHeroPotentialConst records with three routines. Read and Write form the binary round
 * trip exposed through IConfigSerializer. LuaWrite writes the same eleven fields in the same order
 * but sends nested values to their serializers' LuaWrite methods. Scalar fields are written the
 * same way by both writers.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialConstSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialConst d)
        {
			o.Write(d != null);
            if (d == null) return;
            ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.attr_packs);
            StringSerializer.LuaWrite(o, d.icon_frame_path);
            o.Write(d.info_quality);
            ArrayConfHeroPotentialConst_LotteryCostSerializer.LuaWrite(o, d.lottery_costs);
            ArrayConfHeroPotentialConst_LuckLibSerializer.LuaWrite(o, d.luck_libs);
            o.Write(d.luck_required);
            // material_cost is a single ConfCost rather than an array, so it goes through
            // ConfCostSerializer instead of the array serializer used for cost lists elsewhere.
            ConfCostSerializer.LuaWrite(o, d.material_cost);
            // score_coeff is a double and the only 8-byte field here. Write picks the double
            // overload from the field's type, and Read must use ReadDouble to consume the same 8
            // bytes.
            o.Write(d.score_coeff);
            ArrayInt32Serializer.LuaWrite(o, d.special_item_ids);
            o.Write(d.standard_hero_id);
            o.Write(d.unit_score);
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
            Write(writer, (ConfHeroPotentialConst)o);
        }

        public static ConfHeroPotentialConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialConst t = new ConfHeroPotentialConst();
            t.attr_packs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.icon_frame_path = StringSerializer.Read(o);
            t.info_quality = o.ReadInt32();
            t.lottery_costs = ArrayConfHeroPotentialConst_LotteryCostSerializer.Read(o);
            t.luck_libs = ArrayConfHeroPotentialConst_LuckLibSerializer.Read(o);
            t.luck_required = o.ReadInt32();
            t.material_cost = ConfCostSerializer.Read(o);
            t.score_coeff = o.ReadDouble();
            t.special_item_ids = ArrayInt32Serializer.Read(o);
            t.standard_hero_id = o.ReadInt32();
            // The fixed-size part of a present record totals 25 bytes: 1 flag, four Int32 fields
            // at 4 bytes each and score_coeff at 8.
            t.unit_score = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.attr_packs);
            StringSerializer.Write(o, d.icon_frame_path);
            o.Write(d.info_quality);
            ArrayConfHeroPotentialConst_LotteryCostSerializer.Write(o, d.lottery_costs);
            ArrayConfHeroPotentialConst_LuckLibSerializer.Write(o, d.luck_libs);
            o.Write(d.luck_required);
            ConfCostSerializer.Write(o, d.material_cost);
            o.Write(d.score_coeff);
            ArrayInt32Serializer.Write(o, d.special_item_ids);
            o.Write(d.standard_hero_id);
            o.Write(d.unit_score);
        }
    }
}
