/*
 * Converts an augite fragment item config to and from a binary stream. After a bool presence flag,
 * the augite id and compose count come first, then descriptions, icon paths, id, jump type, name,
 * obtain-way ids, numbers, a flag, the item type and the use-button text. Write and Read share
 * this order, and LuaWrite writes the same sequence using the helpers' LuaWrite methods for
 * strings and the id array. The interface members cast objects and forward to the static methods.
 */
using UnityEngine;
using System;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfItemAugiteFragmentSerializer:IConfigSerializer
    {
        /// <summary>
        /// LuaWrite keeps the same field order as Write; only the nested string and array writes
        /// differ, going through each helper's LuaWrite.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemAugiteFragment d)
        {
            o.Write(d != null);
            // For null only the false flag is written, in both LuaWrite and Write.
            if (d == null)
                return;

            o.Write(d.augite_id);
            o.Write(d.compose_count);
            StringSerializer.LuaWrite(o, d.desc1);
            StringSerializer.LuaWrite(o, d.desc2);
            StringSerializer.LuaWrite(o, d.desc3);
            StringSerializer.LuaWrite(o, d.desc4);
            StringSerializer.LuaWrite(o, d.icon_footnote_path);
            StringSerializer.LuaWrite(o, d.icon_frame_path);
            StringSerializer.LuaWrite(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.LuaWrite(o, d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.LuaWrite(o, d.use_btn_desc);
        }
        /// <summary>
        /// Returns null, so this serializer supplies no field metadata.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument is written as one false byte; an object of another type throws
            // InvalidCastException.
            Write(writer, (ConfItemAugiteFragment)o);
        }
        public static ConfItemAugiteFragment Read(BinaryReader o)
        {
            // A false flag means no fields follow, so the method returns null after one byte.
            if(!o.ReadBoolean())
                return null;
            ConfItemAugiteFragment d = new ConfItemAugiteFragment();
            // augite_id and compose_count are the first two 4-byte ints. If the stream ends before
            // any value is read, the reader throws and no record is returned.
            d.augite_id = o.ReadInt32();
            d.compose_count = o.ReadInt32();
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            // jump_type and type convert from any int without error, including values that match
            // no named member.
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            // This flag is a single byte, between the 4-byte quality and type values.
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);

            return d;
        }
        public static void Write(BinaryWriter o, ConfItemAugiteFragment d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // The order must match Read exactly; moving compose_count after desc1 on one side only
            // would make Read load string bytes as an int.
            o.Write(d.augite_id);
            o.Write(d.compose_count);
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }
    }
}
