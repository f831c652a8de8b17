/*
 * Serializes a fortune feature entry in two layouts: LuaWrite for the Lua side and a binary
 * Read/Write pair reached through IConfigSerializer. All three walk the same fields in the same
 * order. That order runs from activity id through costs, bonuses and display strings, then the
 * luhan_type enum, the main bonus, the price and the two offsets.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneFeatureSerializer : IConfigSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFeature d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            StringSerializer.LuaWrite(o, d.btn_name);
            ArrayConfCostSerializer.LuaWrite(o, d.costs);
            ArrayConfBonusSerializer.LuaWrite(o, d.extra_bonus);
            StringSerializer.LuaWrite(o, d.extra_des);
            o.Write(d.id);
            o.Write(d.impression);
            o.Write(d.is_show_btn);
            // The enum is stored as a 32-bit integer in every layout and Read casts it back, so
            // renumbering LuHanActivityType would change the meaning of existing data.
            o.Write((int)d.luhan_type);
            ConfBonusSerializer.LuaWrite(o, d.main_bonus);
            o.Write(d.obtain_way_id);
            o.Write(d.price);
            o.Write(d.x_offset);
            o.Write(d.y_offset);
        }
        /// <summary>
        /// No field metadata is offered; this property returns null.
        /// </summary>
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneFeature)o);
        }
        public static ConfFortuneFeature Read(System.IO.BinaryReader o) {
            // A false presence flag returns null at once; nothing after it belongs to this record.
            if (!o.ReadBoolean()) return null;
            ConfFortuneFeature d = new ConfFortuneFeature();
            d.activity_id = o.ReadInt32();
            d.btn_name = StringSerializer.Read(o);
            d.costs = ArrayConfCostSerializer.Read(o);
            d.extra_bonus = ArrayConfBonusSerializer.Read(o);
            d.extra_des = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.impression = o.ReadInt32();
            d.is_show_btn = o.ReadBoolean();
            d.luhan_type = (LuHanActivityType)o.ReadInt32();
            d.main_bonus = ConfBonusSerializer.Read(o);
            d.obtain_way_id = o.ReadInt32();
            d.price = o.ReadInt32();
            // The offsets are floats read with ReadSingle, unlike the Int32 fields before them, so
            // the read type here must match what Write emits.
            d.x_offset = o.ReadSingle();
            d.y_offset = o.ReadSingle();
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneFeature d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            StringSerializer.Write(o, d.btn_name);
            ArrayConfCostSerializer.Write(o, d.costs);
            ArrayConfBonusSerializer.Write(o, d.extra_bonus);
            StringSerializer.Write(o, d.extra_des);
            o.Write(d.id);
            o.Write(d.impression);
            o.Write(d.is_show_btn);
            o.Write((int)d.luhan_type);
            ConfBonusSerializer.Write(o, d.main_bonus);
            o.Write(d.obtain_way_id);
            o.Write(d.price);
            o.Write(d.x_offset);
            o.Write(d.y_offset);
        }
    }
}
