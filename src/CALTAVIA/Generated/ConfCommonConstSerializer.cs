/*
 * Serializes the ConfCommonConst record as a presence flag, then five array fields handled by
 * their own array serializers, and finally one bool.
 */
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCommonConstSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCommonConst)o); }
		public static ConfCommonConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCommonConst d = new ConfCommonConst();
			// click_limit_params presumably relies on ConfClickLimitSerializer through its array
			// serializer. Each array must be fully consumed before the next one is read.
			d.click_limit_params = ArrayConfClickLimitSerializer.Read(o);
			d.common_quality_color_desc = ArrayStringSerializer.Read(o);
			d.common_quality_color_short_desc = ArrayStringSerializer.Read(o);
			d.icons = ArrayConfCommonIconSerializer.Read(o);
			d.long_press_params = ArrayConfLongPressSerializer.Read(o);
			// open_luhan_ar is the last field and a single byte, so it is read only after all five
			// arrays are complete.
			d.open_luhan_ar = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCommonConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfClickLimitSerializer.Write(o, d.click_limit_params);
			ArrayStringSerializer.Write(o, d.common_quality_color_desc);
			ArrayStringSerializer.Write(o, d.common_quality_color_short_desc);
			ArrayConfCommonIconSerializer.Write(o, d.icons);
			ArrayConfLongPressSerializer.Write(o, d.long_press_params);
			o.Write(d.open_luhan_ar);
		}
	}
}
