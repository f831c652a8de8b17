/*
 * Serializes a ConfEquipmentRecommend.Recommend array as a non-null flag, an Int32 count and the
 * elements in index order, each through the element serializer. Null writes only false and reads
 * back as null, while an empty array writes true followed by 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipmentRecommend_RecommendSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentRecommend.Recommend[])o);
		}

		public static ConfEquipmentRecommend.Recommend[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipmentRecommend.Recommend[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipmentRecommend_RecommendSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipmentRecommend.Recommend[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipmentRecommend_RecommendSerializer.Write(o, d[i]);
		}
	}
}
