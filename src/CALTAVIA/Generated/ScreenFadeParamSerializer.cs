/*
 * Serializes a ScreenFadeParam as a presence byte, duration as a 4-byte float, and fadeColor
 * through ColorSerializer.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ScreenFadeParamSerializer : IConfigSerializer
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
			Write(writer, (ScreenFadeParam)o);
		}

		public static ScreenFadeParam Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ScreenFadeParam d = new ScreenFadeParam();

			d.duration = o.ReadSingle(); // float
			// fadeColor comes after duration on both sides. ColorSerializer owns the color's byte
			// layout, so this method never touches individual channels.
			d.fadeColor = ColorSerializer.Read(o); // Color

			return d;
		}

		public static void Write(BinaryWriter o, ScreenFadeParam d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.duration); // float
			ColorSerializer.Write(o, d.fadeColor); // Color
		}
	}
}
