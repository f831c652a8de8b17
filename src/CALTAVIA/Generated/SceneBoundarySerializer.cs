/*
 * Serializes a SceneBoundary as a presence byte, center and halfSize through FFVector2Serializer,
 * height as a float, and type as a 4-byte int.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class SceneBoundarySerializer : IConfigSerializer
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
			Write(writer, (SceneBoundary)o);
		}

		public static SceneBoundary Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			SceneBoundary d = new SceneBoundary();

			d.center = FFVector2Serializer.Read(o); // FFVector2
			d.halfSize = FFVector2Serializer.Read(o); // FFVector2
			d.height = o.ReadSingle(); // float
			// type is cast from the raw int without checking, so an unknown SceneBoundaryType
			// number is kept as it is rather than rejected. Write emits the same int back.
			d.type = (SceneBoundaryType)o.ReadInt32(); // SceneBoundaryType

			return d;
		}

		public static void Write(BinaryWriter o, SceneBoundary d)
		{
			o.Write(d != null);
			if (d == null) return;

			FFVector2Serializer.Write(o, d.center); // FFVector2
			FFVector2Serializer.Write(o, d.halfSize); // FFVector2
			o.Write(d.height); // float
			o.Write((int)d.type); // SceneBoundaryType
		}
	}
}
