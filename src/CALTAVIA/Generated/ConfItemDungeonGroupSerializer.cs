/*
 * Serializes ConfItemDungeonGroup as a presence flag, challenge_count, the dungeon_ids array and
 * id. Write and Read keep this order, and LuaWrite repeats it using the Lua array helper.
 */
using System.IO;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class ConfItemDungeonGroupSerializer : IConfigSerializer
	{
		/// <summary>
		/// Only the dungeon_ids array is written differently from Write; both Int32 fields use the
		/// same overload.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfItemDungeonGroup d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.challenge_count);
			ArrayInt32Serializer.LuaWrite(o, d.dungeon_ids);
			o.Write(d.id);
		}

		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfItemDungeonGroup)o);
		}
		
		public static ConfItemDungeonGroup Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfItemDungeonGroup();
			// For a non-null group, 5 bytes (flag plus challenge_count) precede the array.
			d.challenge_count = o.ReadInt32();
			d.dungeon_ids = ArrayInt32Serializer.Read(o);
			d.id = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfItemDungeonGroup d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.challenge_count);
			ArrayInt32Serializer.Write(o, d.dungeon_ids);
			o.Write(d.id);
		}

	}

}
