/*
 * Converts a ConfTripleDungeon record to and from a binary stream as a presence flag and four
 * 32-bit integers, with the difficulty enum first. LuaWrite emits exactly the same bytes as Write,
 * so Read accepts the output of either one.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTripleDungeonSerializer : IConfigSerializer
	{
			/// <summary>
			/// Any change to the field order here has to be mirrored in both Write and Read.
			/// </summary>
			public static void LuaWrite(BinaryWriter o, ConfTripleDungeon d)
			{
				o.Write((d != null));
				if (d == null)
					return;
				o.Write((int)d.difficulty);
				o.Write(d.dungeon_id);
				o.Write(d.flop_id);
				o.Write(d.provide_progress);
			}
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTripleDungeon)o);
		 }
		public static ConfTripleDungeon Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTripleDungeon();

			d.difficulty = (ConfTripleDungeon.Difficulty)o.ReadInt32();
			d.dungeon_id = o.ReadInt32();
			d.flop_id = o.ReadInt32();
			d.provide_progress = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTripleDungeon d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write((int)d.difficulty);
			o.Write(d.dungeon_id);
			o.Write(d.flop_id);
			o.Write(d.provide_progress);
		}
		
	}
}
