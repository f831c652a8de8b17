/*
 * Serializes a ConfEquipmentRecommend wrapper whose only content is its recommends array, preceded
 * by a presence flag byte.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentRecommendSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentRecommend)o);
		}
		
		public static ConfEquipmentRecommend Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentRecommend d = new ConfEquipmentRecommend();
			// The array's byte layout, including how it records its length, is left entirely to
			// the array serializer.
			d.recommends = ArrayConfEquipmentRecommend_RecommendSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentRecommend d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfEquipmentRecommend_RecommendSerializer.Write(o, d.recommends);
		}
	}
}
