/*
 * Handles the binary conversion of ConfItemFriendGift records. Write and LuaWrite both emit a
 * presence flag and then eighteen fields in one fixed order, starting with closeness and
 * confirm_count, and Read restores a record from the Write layout. LuaWrite swaps in the Lua
 * string and Int32-array encoders but writes the numeric, enum and boolean fields the same way.
 * Nothing in the stream names the fields, so Read, Write and LuaWrite must stay aligned position
 * for position.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemFriendGiftSerializer : IConfigSerializer
    {
        /// <summary>
        /// This method is only static, so it cannot be reached through IConfigSerializer, and
        /// callers that need the Lua form must name this class directly.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemFriendGift d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((Int32)d.closeness);
            o.Write((Int32)d.confirm_count);
            StringSerializer.LuaWrite(o, (String)d.desc1);
            StringSerializer.LuaWrite(o, (String)d.desc2);
            StringSerializer.LuaWrite(o, (String)d.desc3);
            StringSerializer.LuaWrite(o, (String)d.desc4);
            StringSerializer.LuaWrite(o, (String)d.icon_footnote_path);
            StringSerializer.LuaWrite(o, (String)d.icon_frame_path);
            StringSerializer.LuaWrite(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            StringSerializer.LuaWrite(o, (String)d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.quality);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.LuaWrite(o, (String)d.use_btn_desc);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Casts the boxed argument: anything other than a ConfItemFriendGift or null throws
        /// InvalidCastException before a byte is written.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemFriendGift)o); }
        public static ConfItemFriendGift Read(BinaryReader o)
        {
            // Stops after the one-byte flag when it is false, matching the early return in Write.
            if (!o.ReadBoolean()) return null;
            ConfItemFriendGift d = new ConfItemFriendGift();
            d.closeness = (Int32)o.ReadInt32();
            d.confirm_count = (Int32)o.ReadInt32();
            d.desc1 = (String)StringSerializer.Read(o);
            d.desc2 = (String)StringSerializer.Read(o);
            d.desc3 = (String)StringSerializer.Read(o);
            d.desc4 = (String)StringSerializer.Read(o);
            d.icon_footnote_path = (String)StringSerializer.Read(o);
            d.icon_frame_path = (String)StringSerializer.Read(o);
            d.icon_path = (String)StringSerializer.Read(o);
            d.id = (Int32)o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)(Int32)o.ReadInt32();
            d.name = (String)StringSerializer.Read(o);
            // The bytes ArrayInt32Serializer reads sit between name and pile_limit, and Read
            // depends on that serializer consuming exactly what its Write produced.
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = (Int32)o.ReadInt32();
            d.quality = (Int32)o.ReadInt32();
            d.show_on_dungeon_first_complete = (Boolean)o.ReadBoolean();
            d.type = (ConfItem.Type)(Int32)o.ReadInt32();
            d.use_btn_desc = (String)StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemFriendGift d)
        {
            o.Write(d != null);
            if (d == null) return;
            // Closeness and confirm_count lead this record, unlike ConfItemFeature, so the two
            // layouts are not interchangeable even though most later fields match.
            o.Write((Int32)d.closeness);
            o.Write((Int32)d.confirm_count);
            StringSerializer.Write(o, (String)d.desc1);
            StringSerializer.Write(o, (String)d.desc2);
            StringSerializer.Write(o, (String)d.desc3);
            StringSerializer.Write(o, (String)d.desc4);
            StringSerializer.Write(o, (String)d.icon_footnote_path);
            StringSerializer.Write(o, (String)d.icon_frame_path);
            StringSerializer.Write(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            StringSerializer.Write(o, (String)d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.quality);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.Write(o, (String)d.use_btn_desc);
        }
    }
}
