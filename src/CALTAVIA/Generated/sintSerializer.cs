/*
 * Stores an sint as the int it converts to: four bytes through BinaryWriter with no presence flag,
 * rebuilt from ReadInt32. LuaWrite writes exactly the same bytes as Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class sintSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, sint d)
		{
			o.Write((int)d);
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (sint)o);
		}

		public static sint Read(BinaryReader o)
		{
			sint d = new sint();
			d = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, sint d)
		{
			o.Write((int)d);
		}
	}
}
