/*
 * Converts ConfItemVirtual records to and from a flat binary stream. A presence flag comes first,
 * then each field in a fixed order: strings and the obtain-way id array go through
 * StringSerializer and ArrayInt32Serializer, and the three enum fields are carried as Int32. Read
 * must consume the fields in exactly the order that Write and LuaWrite emit them, so adding,
 * removing or reordering a field means changing all three methods together. The explicit
 * IConfigSerializer members let callers that hold only an object reach the static Read and Write.
 */
using System;
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfItemVirtualSerializer : IConfigSerializer
	{
		/// <summary>
		/// Emits the same field sequence as Write, but routes the strings and the id array through
		/// the LuaWrite helpers; this class has no reader that pairs with it.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfItemVirtual d)
		{
			// A null record becomes a single false byte and nothing more, which is what lets Read
			// return null after reading one boolean.
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			o.Write(d.goods_count);
			o.Write(d.goods_id);
			// Enum fields go out as their Int32 value, and Read casts the number back without
			// checking it against the defined members.
			o.Write((Int32)d.goods_type);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			o.Write((Int32)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((Int32)d.type);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
		}
		/// <summary>
		/// Reports no field metadata: the property always returns null, so callers must cope with a
		/// null array.
		/// </summary>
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
			// A null object casts to a null record, and Write then emits only the false flag; an
			// object of any other runtime type throws InvalidCastException here.
			Write(writer, (ConfItemVirtual)o);
		}

		public static ConfItemVirtual Read(BinaryReader o)
		{
			// A false flag means the writer saw null, so no field bytes follow and the next byte
			// belongs to whatever comes after this record.
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfItemVirtual d = new ConfItemVirtual();
			d.desc1 =  StringSerializer.Read(o);
			d.desc2 =  StringSerializer.Read(o);
			d.desc3 =  StringSerializer.Read(o);
			d.desc4 =  StringSerializer.Read(o);
			d.goods_count =  o.ReadInt32();
			d.goods_id =  o.ReadInt32();
			d.goods_type =  (CALTAVIA.EGoodsType)o.ReadInt32();
			d.icon_footnote_path =  StringSerializer.Read(o);
			d.icon_frame_path =  StringSerializer.Read(o);
			d.icon_path =  StringSerializer.Read(o);
			d.id =  o.ReadInt32();
			d.jump_type =  (CALTAVIA.ConfObtainWay.WayType)o.ReadInt32();
			d.name =  StringSerializer.Read(o);
			d.obtain_way_ids =  ArrayInt32Serializer.Read(o);
			d.pile_limit =  o.ReadInt32();
			d.quality =  o.ReadInt32();
			d.show_on_dungeon_first_complete =  o.ReadBoolean();
			d.type =  (CALTAVIA.ConfItem.Type)o.ReadInt32();
			d.use_btn_desc =  StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfItemVirtual d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.goods_count);
			o.Write(d.goods_id);
			o.Write((Int32)d.goods_type);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((Int32)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((Int32)d.type);
			StringSerializer.Write(o, d.use_btn_desc);
		}
	}
}
