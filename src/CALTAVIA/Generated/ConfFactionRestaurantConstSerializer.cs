/*
 * Reads and writes a ConfFactionRestaurantConst, including a nested ConfCost, after a presence
 * flag; reset_time is stored as whole seconds in an 8-byte integer.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionRestaurantConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionRestaurantConst)o);
		}

		public static ConfFactionRestaurantConst Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionRestaurantConst d = new ConfFactionRestaurantConst();
			d.invite_cooldown = o.ReadInt32();
			d.locale = StringSerializer.Read(o);
			// Seconds are multiplied by 10,000,000 to become ticks; for example, a stored 3600
			// gives 36,000,000,000 ticks, one hour at that rate.
			d.reset_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.seat_num = o.ReadInt32();
			d.summon_cost = ConfCostSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionRestaurantConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.invite_cooldown);
			StringSerializer.Write(o, d.locale);
			// Integer division drops any fraction of a second, so 1.5 s is stored as 1 and reads
			// back as 1 s.
			o.Write(d.reset_time.Ticks / 10000000L);
			o.Write(d.seat_num);
			ConfCostSerializer.Write(o, d.summon_cost);
		}
	}

	#pragma warning restore 219, 162
}
