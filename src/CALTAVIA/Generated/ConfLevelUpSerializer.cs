/*
 * Stores a ConfLevelUp record as a presence flag, the Int32 level, and then the modules array
 * written by ArrayModuleNameSerializer. Read takes the same two fields back in the same order.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLevelUpSerializer : IConfigSerializer
	{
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
			Write(writer, (ConfLevelUp)o);
		}

		public static ConfLevelUp Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLevelUp d = new ConfLevelUp();
			d.level =  o.ReadInt32();
			// The module array's format comes from ArrayModuleNameSerializer, so this reader must
			// pair with the writer used in Write.
			d.modules =  ArrayModuleNameSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfLevelUp d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.level);
			ArrayModuleNameSerializer.Write(o, d.modules);
		}
	}
}
