/*
 * Moves ConfItemGem records in and out of binary streams in three ways. Write and Read form the
 * round-trip pair, and LuaWrite emits the same twenty-seven fields in the same order but uses the
 * Lua encoders for strings and arrays. Every record opens with a presence flag, and the fields
 * carry no names or tags, so the three methods must agree on each field's position and width. The
 * record mixes one-byte booleans, four-byte integers, strings and two nested arrays, with
 * attr_values first and obtain_way_ids later.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGemSerializer : IConfigSerializer
    {
        /// <summary>
        /// Mirrors Write field for field. attr_values goes through the array's LuaWrite and strings
        /// go through StringSerializer.LuaWrite, while every scalar uses the same BinaryWriter call
        /// as in Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemGem d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfGemAttributeSerializer.LuaWrite(o, d.attr_values);
            o.Write((Int32)d.compose_weight);
            StringSerializer.LuaWrite(o, (String)d.desc1);
            StringSerializer.LuaWrite(o, (String)d.desc2);
            StringSerializer.LuaWrite(o, (String)d.desc3);
            StringSerializer.LuaWrite(o, (String)d.desc4);
            // Booleans take one byte each, and equipable, gradeupable and levelupable are
            // interleaved with integers, so turning one into an Int32 in only one method would
            // misalign the rest of the record.
            o.Write((Boolean)d.equipable);
            o.Write((Int32)d.exp);
            StringSerializer.LuaWrite(o, (String)d.gem_rune);
            o.Write((Int32)d.gem_series_id);
            o.Write((Boolean)d.gradeupable);
            StringSerializer.LuaWrite(o, (String)d.icon_footnote_path);
            StringSerializer.LuaWrite(o, (String)d.icon_frame_path);
            StringSerializer.LuaWrite(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            o.Write((Boolean)d.levelupable);
            o.Write((Int32)d.max_level);
            StringSerializer.LuaWrite(o, (String)d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.qualification);
            o.Write((Int32)d.quality);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            o.Write((Int32)d.suit_id);
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.LuaWrite(o, (String)d.use_btn_desc);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGem)o); }
        public static ConfItemGem Read(BinaryReader o)
        {
            // A false flag returns null at once, without touching attr_values or any later field.
            if (!o.ReadBoolean()) return null;
            ConfItemGem d = new ConfItemGem();
            // attr_values is read straight after the flag, so its serializer decides where
            // compose_weight starts.
            d.attr_values = ArrayConfGemAttributeSerializer.Read(o);
            d.compose_weight = (Int32)o.ReadInt32();
            d.desc1 = (String)StringSerializer.Read(o);
            d.desc2 = (String)StringSerializer.Read(o);
            d.desc3 = (String)StringSerializer.Read(o);
            d.desc4 = (String)StringSerializer.Read(o);
            d.equipable = (Boolean)o.ReadBoolean();
            d.exp = (Int32)o.ReadInt32();
            d.gem_rune = (String)StringSerializer.Read(o);
            d.gem_series_id = (Int32)o.ReadInt32();
            d.gradeupable = (Boolean)o.ReadBoolean();
            d.icon_footnote_path = (String)StringSerializer.Read(o);
            d.icon_frame_path = (String)StringSerializer.Read(o);
            d.icon_path = (String)StringSerializer.Read(o);
            d.id = (Int32)o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)(Int32)o.ReadInt32();
            d.levelupable = (Boolean)o.ReadBoolean();
            d.max_level = (Int32)o.ReadInt32();
            d.name = (String)StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = (Int32)o.ReadInt32();
            // qualification and quality are adjacent Int32 fields with similar names, and swapping
            // them in only one method would exchange their values silently rather than fail.
            d.qualification = (Int32)o.ReadInt32();
            d.quality = (Int32)o.ReadInt32();
            d.show_on_dungeon_first_complete = (Boolean)o.ReadBoolean();
            // suit_id follows the show flag and comes before type, the same position it has in
            // both writers.
            d.suit_id = (Int32)o.ReadInt32();
            d.type = (ConfItem.Type)(Int32)o.ReadInt32();
            d.use_btn_desc = (String)StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGem d)
        {
            // Null is written as one false byte, and Read returns null when it sees it.
            o.Write(d != null);
            if (d == null) return;
            ArrayConfGemAttributeSerializer.Write(o, d.attr_values);
            o.Write((Int32)d.compose_weight);
            StringSerializer.Write(o, (String)d.desc1);
            StringSerializer.Write(o, (String)d.desc2);
            StringSerializer.Write(o, (String)d.desc3);
            StringSerializer.Write(o, (String)d.desc4);
            o.Write((Boolean)d.equipable);
            o.Write((Int32)d.exp);
            StringSerializer.Write(o, (String)d.gem_rune);
            o.Write((Int32)d.gem_series_id);
            o.Write((Boolean)d.gradeupable);
            StringSerializer.Write(o, (String)d.icon_footnote_path);
            StringSerializer.Write(o, (String)d.icon_frame_path);
            StringSerializer.Write(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            o.Write((Boolean)d.levelupable);
            o.Write((Int32)d.max_level);
            StringSerializer.Write(o, (String)d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.qualification);
            o.Write((Int32)d.quality);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            o.Write((Int32)d.suit_id);
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.Write(o, (String)d.use_btn_desc);
        }
    }
}
