/*
 * Converts Color values to and from four consecutive 4-byte floats with no presence flag, so each
 * value takes 16 bytes.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ColorSerializer:IConfigSerializer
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
			Write(writer, (Color)o);
		}

		public static Color Read(BinaryReader o)
		{
			// Object initializers run in the order they are written, so the stream is read as a,
			// b, g, r, matching Write.
			return new Color(){
				a =  o.ReadSingle(),
				b =  o.ReadSingle(),
				g =  o.ReadSingle(),
				r =  o.ReadSingle(),
			};
		}

        public static void Write(BinaryWriter o, Color d)
		{
			o.Write(d.a);
			o.Write(d.b);
			o.Write(d.g);
			o.Write(d.r);
		}
	}
}
