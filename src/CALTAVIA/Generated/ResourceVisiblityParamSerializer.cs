/*
 * Serializes a ResourceVisiblityParam as a presence byte followed by particleSpeed, startLifetime
 * and startTime as 4-byte floats: 13 bytes when present, 1 when null.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ResourceVisiblityParamSerializer : IConfigSerializer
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
			Write(writer, (ResourceVisiblityParam)o);
		}

		public static ResourceVisiblityParam Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ResourceVisiblityParam d = new ResourceVisiblityParam();

			// If the stream ends before all three floats are read, BinaryReader throws
			// EndOfStreamException and no partial object is returned.
			d.particleSpeed = o.ReadSingle(); // float
			d.startLifetime = o.ReadSingle(); // float
			d.startTime = o.ReadSingle(); // float

			return d;
		}

		public static void Write(BinaryWriter o, ResourceVisiblityParam d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.particleSpeed); // float
			o.Write(d.startLifetime); // float
			o.Write(d.startTime); // float
		}
	}
}
