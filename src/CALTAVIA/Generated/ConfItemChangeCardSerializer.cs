/*
 * Encodes ConfItemChangeCard records through three static routes. Write and Read form a matched
 * pair. LuaWrite emits the same field sequence but sends strings and int arrays through the
 * LuaWrite variants of StringSerializer and ArrayInt32Serializer. Every route starts with a
 * presence boolean, and the interface members only forward to the static Read and Write, casting
 * the object on the way in.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemChangeCardSerializer : IConfigSerializer
	{
		/// <summary>
		/// Numbers, booleans and enum ints are written exactly as Write writes them; only string
		/// and array fields use the Lua helpers. Because LuaWrite, Write and Read all walk the same
		/// field list, adding or moving a field means changing all three together.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfItemChangeCard d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.LuaWrite(o, d.background_icon_path);
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			// duration_time uses the Int64 overload and so takes 8 bytes, where the int fields
			// around it take 4.
			o.Write(d.duration_time);
			ArrayInt32Serializer.LuaWrite(o, d.element_group);
			StringSerializer.LuaWrite(o, d.element_icon_path);
			o.Write(d.expired);
			StringSerializer.LuaWrite(o, d.icon_footnote_path);
			StringSerializer.LuaWrite(o, d.icon_frame_path);
			StringSerializer.LuaWrite(o, d.icon_path);
			o.Write(d.id);
			o.Write((int)d.jump_type);
			StringSerializer.LuaWrite(o, d.name);
			ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
			StringSerializer.LuaWrite(o, d.obtained_expired_time);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((int)d.type);
			StringSerializer.LuaWrite(o, d.unified_icon_path);
			StringSerializer.LuaWrite(o, d.use_btn_desc);
			o.Write(d.use_cd);
			o.Write(d.use_count);
			o.Write(d.use_npc_id);
		}

		/// <summary>
		/// Returns null, so no field metadata is exposed.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// A non-ConfItemChangeCard argument makes this cast throw; a null argument is written
			// as a single false byte.
			Write(writer, (ConfItemChangeCard)o);
		}
		
		public static ConfItemChangeCard Read(BinaryReader o)
		{
			// For a null record the stream holds one false byte, and Read returns null after
			// consuming only that byte.
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemChangeCard();
			d.background_icon_path = StringSerializer.Read(o);
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			// ReadInt64 must match the 8-byte write of duration_time; reading it as Int32 would
			// leave 4 bytes behind and shift every later field.
			d.duration_time = o.ReadInt64();
			d.element_group = ArrayInt32Serializer.Read(o);
			d.element_icon_path = StringSerializer.Read(o);
			// expired is a one-byte boolean, unlike the 4-byte ints before and after it.
			d.expired = o.ReadBoolean();
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.obtained_expired_time = StringSerializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			d.type = (ConfItem.Type)o.ReadInt32();
			d.unified_icon_path = StringSerializer.Read(o);
			d.use_btn_desc = StringSerializer.Read(o);
			// use_cd is also an Int64, so use_count and use_npc_id start 8 bytes after it.
			d.use_cd = o.ReadInt64();
			d.use_count = o.ReadInt32();
			d.use_npc_id = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemChangeCard d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.background_icon_path);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.duration_time);
			ArrayInt32Serializer.Write(o, d.element_group);
			StringSerializer.Write(o, d.element_icon_path);
			o.Write(d.expired);
			StringSerializer.Write(o, d.icon_footnote_path);
			StringSerializer.Write(o, d.icon_frame_path);
			StringSerializer.Write(o, d.icon_path);
			o.Write(d.id);
			o.Write((int)d.jump_type);
			StringSerializer.Write(o, d.name);
			ArrayInt32Serializer.Write(o, d.obtain_way_ids);
			StringSerializer.Write(o, d.obtained_expired_time);
			o.Write(d.pile_limit);
			o.Write(d.quality);
			o.Write(d.show_on_dungeon_first_complete);
			o.Write((int)d.type);
			StringSerializer.Write(o, d.unified_icon_path);
			StringSerializer.Write(o, d.use_btn_desc);
			o.Write(d.use_cd);
			o.Write(d.use_count);
			o.Write(d.use_npc_id);
		}

	}

}
