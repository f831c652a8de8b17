/*
 * Converts a ConfTroopRecommend record to and from a binary stream. After a presence flag come the
 * awards and hero ids through the shared array serializers, then two integers and the period name.
 * Each nested serializer reads back exactly what its Write call produced, so the field order must
 * match on both sides.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTroopRecommendSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTroopRecommend)o);
		 }
		public static ConfTroopRecommend Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTroopRecommend();

			d.awards = ArrayConfBonusSerializer.Read(o);
			d.hero_ids = ArrayInt32Serializer.Read(o);
			d.id = o.ReadInt32();
			d.period_id = o.ReadInt32();
			d.period_name = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfTroopRecommend d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			ArrayConfBonusSerializer.Write(o, d.awards);
			ArrayInt32Serializer.Write(o, d.hero_ids);
			o.Write(d.id);
			o.Write(d.period_id);
			StringSerializer.Write(o, d.period_name);
		}
		
	}
}
