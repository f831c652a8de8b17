/*
 * Converts a nested Recommend entry to and from bytes: presence flag, an Int32 array of
 * equipments, then the level.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentRecommend_RecommendSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			// Passing null writes only a false flag, while a value of any other type fails the
			// cast with InvalidCastException.
			Write(writer, (ConfEquipmentRecommend.Recommend)o);
		}
		
		public static ConfEquipmentRecommend.Recommend Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentRecommend.Recommend d = new ConfEquipmentRecommend.Recommend();
			d.equipments = ArrayInt32Serializer.Read(o);
			d.level = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentRecommend.Recommend d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.equipments);
			o.Write(d.level);
		}
	}
}
