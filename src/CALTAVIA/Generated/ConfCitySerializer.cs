/*
 * Serializes a ConfCity record as a presence flag, the city_change_conditions array,
 * default_stage_id, and a simulate_player_move flag.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfCitySerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCity)o); }
		public static ConfCity Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCity d = new ConfCity();
			d.city_change_conditions = ArrayConfCity_ConfCityChangeConditionSerializer.Read(o);
			d.default_stage_id = o.ReadInt32();
			// simulate_player_move is a one-byte bool, and it is the last field of the record.
			d.simulate_player_move = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCity d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The conditions array is written first, using the array serializer that matches the
			// one Read uses.
			ArrayConfCity_ConfCityChangeConditionSerializer.Write(o, d.city_change_conditions);
			o.Write(d.default_stage_id);
			o.Write(d.simulate_player_move);
		}
	}
}
