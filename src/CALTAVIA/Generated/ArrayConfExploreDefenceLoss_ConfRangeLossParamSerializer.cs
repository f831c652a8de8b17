/*
 * Stores a ConfExploreDefenceLoss.ConfRangeLossParam array as a non-null bool, an Int32 length and
 * every element in index order through the element serializer. Read allocates the stated length
 * and fills it in the same order. A null array writes false alone and reads back as null, while an
 * empty one stays zero-length.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfExploreDefenceLoss_ConfRangeLossParamSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreDefenceLoss.ConfRangeLossParam[])o);
		}

		public static ConfExploreDefenceLoss.ConfRangeLossParam[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfExploreDefenceLoss.ConfRangeLossParam[n];
			for (int i = 0; i < n; ++i) d[i] = ConfExploreDefenceLoss_ConfRangeLossParamSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfExploreDefenceLoss.ConfRangeLossParam[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfExploreDefenceLoss_ConfRangeLossParamSerializer.Write(o, d[i]);
		}
	}
}
