/*
 * Serializes a Rectangle2DMetadata as a presence byte followed by center, dir and halfSize, each
 * written through FFVector2Serializer in that order.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class Rectangle2DMetadataSerializer : IConfigSerializer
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
			Write(writer, (Rectangle2DMetadata)o);
		}

		/// <summary>
		/// Returns null when the flag is false, without reading any vector data. Otherwise the
		/// three vectors are read in the order Write emits them, so center, dir and halfSize cannot
		/// be reordered on one side alone.
		/// </summary>
		public static Rectangle2DMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			Rectangle2DMetadata d = new Rectangle2DMetadata();

			d.center = FFVector2Serializer.Read(o); // FFVector2
			d.dir = FFVector2Serializer.Read(o); // FFVector2
			d.halfSize = FFVector2Serializer.Read(o); // FFVector2

			return d;
		}

		public static void Write(BinaryWriter o, Rectangle2DMetadata d)
		{
			o.Write(d != null);
			if (d == null) return;

			FFVector2Serializer.Write(o, d.center); // FFVector2
			FFVector2Serializer.Write(o, d.dir); // FFVector2
			FFVector2Serializer.Write(o, d.halfSize); // FFVector2
		}
	}
}
