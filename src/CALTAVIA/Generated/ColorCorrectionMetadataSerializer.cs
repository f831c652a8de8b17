/*
 * Stores ColorCorrectionMetadata as a presence flag, grayScale as a float, then overlay through
 * ColorSerializer.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ColorCorrectionMetadataSerializer:IConfigSerializer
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
			Write(writer, (ColorCorrectionMetadata)o);
		}

		public static ColorCorrectionMetadata Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ColorCorrectionMetadata obj = new ColorCorrectionMetadata();
			obj.grayScale =  o.ReadSingle();
			// ColorSerializer writes no presence flag of its own, so overlay takes four floats
			// after grayScale, making a non-null record 1 + 4 + 16 = 21 bytes.
			obj.overlay =  ColorSerializer.Read(o);
			return obj;
		}

		public static void Write(BinaryWriter o, ColorCorrectionMetadata d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.grayScale);
			ColorSerializer.Write(o, d.overlay);
		}
	}
}
