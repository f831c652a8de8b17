/*
 * Serializes HeroTestAttribute as a presence flag, its RealAttributeType as Int32 and its value as
 * an eight-byte double. A present record is 13 bytes.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class HeroTestAttributeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (HeroTestAttribute)o);
		}

		public static HeroTestAttribute Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new HeroTestAttribute();
			// The enum is cast from the raw Int32 with no range check, so an undefined number is
			// kept as is.
			d.type = (RealAttributeType)o.ReadInt32();
			d.value = o.ReadDouble();
			return d;
		}

		public static void Write(BinaryWriter o, HeroTestAttribute d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.type);
			o.Write(d.value);
		}
	}
}
