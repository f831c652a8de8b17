/*
 * Serializes ConfItemEquipment, the largest record here, by nesting other serializers. These are
 * an attribute-set pack, two refine-attribute arrays and a star-lift array, alongside strings, int
 * arrays and enums. Write and Read walk the same field order after a presence flag, so each nested
 * serializer's bytes sit inline in this record's stream. The interface members cast or box and
 * forward to the static methods.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemEquipmentSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemEquipment)o);
		}
		
		public static ConfItemEquipment Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemEquipment();
			d.alchemys = ArrayInt32Serializer.Read(o);
			// basic_attr is decoded by ConfCommonAttrSetPackSerializer.Read, so its bytes sit
			// inside this record between alchemys and desc1.
			d.basic_attr = ConfCommonAttrSetPackSerializer.Read(o);
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			// EquipPosition comes from a raw Int32, and the cast does not check that the value is
			// a defined member.
			d.equip_position = (ConfItemEquipment.EquipPosition)o.ReadInt32();
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.qualification = o.ReadInt32();
			d.quality = o.ReadInt32();
			// The two refine arrays are read back to back by their own array serializers and must
			// stay in this order to match Write.
			d.refine_attrs = ArrayConfItemEquipment_RefineAttrPackSerializer.Read(o);
			d.refine_attrs_extra = ArrayConfItemEquipment_RefineExtraAttrPackSerializer.Read(o);
			d.refine_max_level = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			// The star-lift array is read between show_on_dungeon_first_complete and
			// star_up_icon_path, as in Write.
			d.star_attribute_lifting_infoes = ArrayConfItemEquipment_StarAttributeLiftInfoSerializer.Read(o);
			d.star_up_icon_path = StringSerializer.Read(o);
			d.star_up_max_star = o.ReadInt32();
			d.star_up_name = StringSerializer.Read(o);
			d.strengthen_attr_val = o.ReadInt32();
			d.suit_id = o.ReadInt32();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemEquipment d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.alchemys);
			ConfCommonAttrSetPackSerializer.Write(o, d.basic_attr);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			// Enums are written as their underlying int so that Read can cast them back.
			o.Write((int)d.equip_position);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((int)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.qualification);
			o.Write(d.quality);
			ArrayConfItemEquipment_RefineAttrPackSerializer.Write(o, d.refine_attrs);
			ArrayConfItemEquipment_RefineExtraAttrPackSerializer.Write(o, d.refine_attrs_extra);
			o.Write(d.refine_max_level);
			o.Write(d.show_on_dungeon_first_complete);
			ArrayConfItemEquipment_StarAttributeLiftInfoSerializer.Write(o, d.star_attribute_lifting_infoes);
			StringSerializer.Write(o, d.star_up_icon_path);
			o.Write(d.star_up_max_star);
			StringSerializer.Write(o, d.star_up_name);
			o.Write(d.strengthen_attr_val);
			o.Write(d.suit_id);
			o.Write((int)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}

	}

}
