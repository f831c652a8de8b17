/*
 * Serializes ConfFactionRoutineDungeonConst, a record of cost and text arrays, counts, an enum, a
 * points array and two time spans. start_at and end_at are written as whole seconds in 8-byte
 * integers and turned back into ticks on reading. Read and Write walk the fields in the same
 * ordinal name order, which puts start_at last.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionRoutineDungeonConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionRoutineDungeonConst)o);
		}

		public static ConfFactionRoutineDungeonConst Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionRoutineDungeonConst d = new ConfFactionRoutineDungeonConst();
			d.additional_challenge_costs = ArrayConfCostSerializer.Read(o);
			d.background3ds = ArrayStringSerializer.Read(o);
			d.chpater_reward_item_background = StringSerializer.Read(o);
			// ReadInt64 yields seconds, and multiplying by 10,000,000 gives ticks: a stored 86400
			// becomes 864,000,000,000 ticks, one day.
			d.end_at = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			d.extra_challenge_count = o.ReadInt32();
			d.free_challenge_count = o.ReadInt32();
			// Any int is accepted as an EGoodsType, whether or not it names a member.
			d.main_reward_type = (EGoodsType)o.ReadInt32();
			d.num_reward_variation = o.ReadInt32();
			d.reward_quilification_points = ArrayInt32Serializer.Read(o);
			d.start_at = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionRoutineDungeonConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCostSerializer.Write(o, d.additional_challenge_costs);
			ArrayStringSerializer.Write(o, d.background3ds);
			StringSerializer.Write(o, d.chpater_reward_item_background);
			// Dividing ticks by 10,000,000 keeps only whole seconds, and any fraction is lost on
			// the round trip.
			o.Write(d.end_at.Ticks / 10000000L);
			o.Write(d.extra_challenge_count);
			o.Write(d.free_challenge_count);
			o.Write((int)d.main_reward_type);
			o.Write(d.num_reward_variation);
			ArrayInt32Serializer.Write(o, d.reward_quilification_points);
			o.Write(d.start_at.Ticks / 10000000L);
		}
	}

	#pragma warning restore 219, 162
}
