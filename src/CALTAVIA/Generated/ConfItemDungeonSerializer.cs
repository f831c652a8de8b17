/*
 * Handles ConfItemDungeon records, which carry a bonus array and two Int32 ids besides their
 * names, descriptions, icons and flags. Write and Read mirror each other field by field after a
 * presence flag. LuaWrite follows the same order but uses the Lua variants of the string,
 * Int32-array and bonus-array serializers. The interface members cast and forward to the static
 * methods.
 */
using System.IO;
using System;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemDungeonSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfItemDungeon d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The bonus array comes first here, through ArrayConfBonusSerializer.LuaWrite rather
			// than its Write, keeping the same position bonuses have in Write and Read.
			ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
			StringSerializer.LuaWrite(o, d.desc);
			StringSerializer.LuaWrite(o, d.desc1);
			StringSerializer.LuaWrite(o, d.desc2);
			StringSerializer.LuaWrite(o, d.desc3);
			StringSerializer.LuaWrite(o, d.desc4);
			// dungeon_id and group_id are plain Int32 writes, identical to those in Write.
			o.Write(d.dungeon_id);
			o.Write(d.group_id);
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
		/// Returns null, so no field metadata is available from this serializer.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// The cast throws if o is some other type; a null o yields only the false presence
			// byte.
			Write(writer, (ConfItemDungeon)o);
		}
		
		public static ConfItemDungeon Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemDungeon();
			// bonuses is read first because Write writes it first, and its bytes are consumed by
			// ArrayConfBonusSerializer.Read before desc is read.
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			d.desc = StringSerializer.Read(o);
			d.desc1 = StringSerializer.Read(o);
			d.desc2 = StringSerializer.Read(o);
			d.desc3 = StringSerializer.Read(o);
			d.desc4 = StringSerializer.Read(o);
			d.dungeon_id = o.ReadInt32();
			d.group_id = o.ReadInt32();
			d.icon_footnote_path = StringSerializer.Read(o);
			d.icon_frame_path = StringSerializer.Read(o);
			d.icon_path = StringSerializer.Read(o);
			d.id = o.ReadInt32();
			d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.obtain_way_ids = ArrayInt32Serializer.Read(o);
			d.pile_limit = o.ReadInt32();
			d.quality = o.ReadInt32();
			d.show_on_dungeon_first_complete = o.ReadBoolean();
			// The enum comes from a raw Int32, and the cast does not reject values outside the
			// defined ConfItem.Type members.
			d.type = (ConfItem.Type)o.ReadInt32();
			d.use_btn_desc = StringSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemDungeon d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			StringSerializer.Write(o, d.desc);
			StringSerializer.Write(o, d.desc1);
			StringSerializer.Write(o, d.desc2);
			StringSerializer.Write(o, d.desc3);
			StringSerializer.Write(o, d.desc4);
			o.Write(d.dungeon_id);
			o.Write(d.group_id);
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
