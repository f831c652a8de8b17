/*
 * Serializes ColorCorrectionEffect as a presence flag, then the blue, green and red curves through
 * AnimFloatCurveSerializer, followed by saturation as a float and useDefault as a boolean.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ColorCorrectionEffectSerializer:IConfigSerializer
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
			Write(writer, (ColorCorrectionEffect)o);
		}

		public static ColorCorrectionEffect Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ColorCorrectionEffect obj = new ColorCorrectionEffect();
			// The channels are stored blue, green, red rather than red first. Read assigns them by
			// name in that same order, so the fields stay matched as long as both methods change
			// together.
			obj.blue =  AnimFloatCurveSerializer.Read(o);
			obj.green =  AnimFloatCurveSerializer.Read(o);
			obj.red =  AnimFloatCurveSerializer.Read(o);
			obj.saturation =  o.ReadSingle();
			obj.useDefault =  o.ReadBoolean();
			return obj;
		}

		public static void Write(BinaryWriter o, ColorCorrectionEffect d)
		{
			o.Write(d != null);
			if (d == null) return;
			AnimFloatCurveSerializer.Write(o, d.blue);
			AnimFloatCurveSerializer.Write(o, d.green);
			AnimFloatCurveSerializer.Write(o, d.red);
			o.Write(d.saturation);
			o.Write(d.useDefault);
		}
	}
}
