/*
 * Converts an add-value item config to and from a binary stream. After a bool presence flag, Write
 * emits the bonus, four descriptions, three icon paths, the id, the jump type, the name, the
 * obtain-way ids and a run of numbers and flags, ending with the use-button text. Read takes them
 * back in exactly that order. Enums are stored as 4-byte ints, and nested values go through their
 * own serializers.
 */
using UnityEngine;
using System;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfItemAddValueSerializer:IConfigSerializer
    {
        /// <summary>
        /// Fields always returns null for this type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument writes one false byte; another type throws InvalidCastException.
            Write(writer, (ConfItemAddValue)o);
        }
        public static ConfItemAddValue Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfItemAddValue d = new ConfItemAddValue();
            // The bonus comes first and is read by its own serializer, so the strings after it
            // start only once its data is fully consumed.
            d.bonus = ConfBonusSerializer.Read(o);
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            // jump_type and type are rebuilt from ints; any int converts, even one with no named
            // enum member.
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.recommend_batch_count = o.ReadInt32();
            // The bool takes one byte; reading it in any other position would misread the 4-byte
            // type value that follows.
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);

            return d;
        }
        public static void Write(BinaryWriter o, ConfItemAddValue d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Each step here must keep its place relative to Read; inserting or moving a field on
            // one side only shifts every later value.
            ConfBonusSerializer.Write(o, d.bonus);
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
            o.Write(d.recommend_batch_count);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }
    }
}
