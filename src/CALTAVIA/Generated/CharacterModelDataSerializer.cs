/*
 * Reads and writes CharacterModelData as a presence flag, the dresses integer array through
 * ArrayInt32Serializer, then main as a 32-bit integer.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class CharacterModelDataSerializer:IConfigSerializer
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
			Write(writer, (CharacterModelData)o);
		}

		public static CharacterModelData Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			CharacterModelData obj = new CharacterModelData();
			// main sits after the variable-length array, so its offset depends on how many bytes
			// the array encoding takes.
			obj.dresses =  ArrayInt32Serializer.Read(o);
			obj.main =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, CharacterModelData d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.dresses);
			o.Write(d.main);
		}
	}
}
