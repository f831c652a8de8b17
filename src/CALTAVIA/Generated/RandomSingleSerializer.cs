/*
 * Reads and writes a RandomSingle as a presence byte followed by randomValue and value as 4-byte
 * floats, so a non-null value takes 9 bytes and null takes only the flag.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class RandomSingleSerializer : IConfigSerializer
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
			Write(writer, (RandomSingle)o);
		}

		public static RandomSingle Read(BinaryReader o)
		{
			// A false flag means the writer saw null, so no float bytes follow.
			if (!o.ReadBoolean()) return null;

			RandomSingle d = new RandomSingle();

			d.randomValue = o.ReadSingle(); // float
			d.value = o.ReadSingle(); // float

			return d;
		}

		public static void Write(BinaryWriter o, RandomSingle d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.randomValue); // float
			o.Write(d.value); // float
		}
	}
}
