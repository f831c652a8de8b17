/*
 * Stores an sfloat as the float it converts to: four bytes through BinaryWriter with no presence
 * flag. It rebuilds the value from ReadSingle by the reverse conversion.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class sfloatSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (sfloat)o);
		}

		public static sfloat Read(BinaryReader o)
		{
			sfloat d = new sfloat();
			d = o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, sfloat d)
		{
			o.Write((float)d);
		}
	}
}
