/*
 * Serializes a ScreenInOutEffect as a presence byte, color through ColorSerializer, and then the
 * useDefault bool.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ScreenInOutEffectSerializer : IConfigSerializer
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
			Write(writer, (ScreenInOutEffect)o);
		}

		public static ScreenInOutEffect Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ScreenInOutEffect d = new ScreenInOutEffect();

			d.color = ColorSerializer.Read(o); // Color
			// useDefault is read after the nested color, so its position in the stream depends on
			// how many bytes ColorSerializer consumed.
			d.useDefault = o.ReadBoolean(); // bool

			return d;
		}

		public static void Write(BinaryWriter o, ScreenInOutEffect d)
		{
			o.Write(d != null);
			if (d == null) return;

			ColorSerializer.Write(o, d.color); // Color
			o.Write(d.useDefault); // bool
		}
	}
}
