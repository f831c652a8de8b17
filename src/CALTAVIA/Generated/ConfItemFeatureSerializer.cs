/*
 * Serializes ConfItemFeature records in two binary forms that share one field layout. Write and
 * LuaWrite each emit a presence flag and then eighteen fields in a fixed order, and Read is the
 * counterpart of Write. LuaWrite differs only in routing strings and the obtain_way_ids array
 * through their LuaWrite encoders; numbers, enums and flags go straight to the BinaryWriter. Read
 * must consume fields in exactly the order Write produces them, so adding, removing or moving a
 * field means editing all three methods together.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemFeatureSerializer : IConfigSerializer
    {
        /// <summary>
        /// Same sequence as Write, field for field, with only strings and the id array using the
        /// Lua-specific encoders, so any field change must be mirrored here.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemFeature d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.LuaWrite(o, (String)d.background_sprite);
            StringSerializer.LuaWrite(o, (String)d.desc1);
            StringSerializer.LuaWrite(o, (String)d.desc2);
            StringSerializer.LuaWrite(o, (String)d.desc3);
            StringSerializer.LuaWrite(o, (String)d.desc4);
            o.Write((Int32)d.featureId);
            StringSerializer.LuaWrite(o, (String)d.icon_footnote_path);
            StringSerializer.LuaWrite(o, (String)d.icon_frame_path);
            StringSerializer.LuaWrite(o, (String)d.icon_path);
            o.Write((Int32)d.id);
            // Enums travel as their underlying Int32, and on read any integer is cast back,
            // including values that match no named WayType member.
            o.Write((Int32)(ConfObtainWay.WayType)d.jump_type);
            StringSerializer.LuaWrite(o, (String)d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write((Int32)d.pile_limit);
            o.Write((Int32)d.quality);
            o.Write((Boolean)d.show_on_dungeon_first_complete);
            o.Write((Int32)(ConfItem.Type)d.type);
            StringSerializer.LuaWrite(o, (String)d.use_btn_desc);
        }
        /// <summary>
        /// Returns null, so this serializer supplies no field table to callers of the interface.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemFeature)o); }
        public static ConfItemFeature Read(BinaryReader o)
        {
            // This is the presence flag from Write: false means the record was null and no field
            // bytes follow it.
            if (!o.ReadBoolean()) return null;
            ConfItemFeature d = new ConfItemFeature();
            d.background_sprite = (String)StringSerializer.Read(o);
            d.desc1 = (String)StringSerializer.Read(o);
            d.desc2 = (String)StringSerializer.Read(o);
            d.desc3 = (String)StringSerializer.Read(o);
            d.desc4 = (String)StringSerializer.Read(o);
            d.featureId = (Int32)o.ReadInt32();
            d.icon_footnote_path = (String)StringSerializer.Read(o);
            d.icon_frame_path = (String)StringSerializer.Read(o);
            d.icon_path = (String)StringSerializer.Read(o);
            d.id = (Int32)o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)(Int32)o.ReadInt32();
            d.name = (String)StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = (Int32)o.ReadInt32();
            d.quality = (Int32)o.ReadInt32();
            d.show_on_dungeon_first_complete = (Boolean)o.ReadBoolean();
            // A stored type of, say, 5 becomes (ConfItem.Type)5 whether or not that value is
            // defined in the enum.
            d.type = (ConfItem.Type)(Int32)o.ReadInt32();
            d.use_btn_desc = (String)StringSerializer.Read(o);
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemFeature d)
        {
            // The flag goes first even for null, so Read always has one byte to test before it
            // decides whether to parse fields.
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, (String)d.background_sprite);
            StringSerializer.Write(o, (String)d.desc1);
            StringSerializer.Write(o, (String)d.desc2);
            StringSerializer.Write(o, (String)d.desc3);
            StringSerializer.Write(o, (String)d.desc4);
            o.Write((Int32)d.featureId);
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
