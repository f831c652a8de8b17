/*
 * Serializes one ConfFactionRoutineDungeon entry behind a presence flag. Read takes two 4-byte
 * floats for the challenge bonus factors, two bonus arrays, two 8-byte integers for the damage
 * bounds, and several 4-byte integers. Because each field's width is set by the read call,
 * changing a field's type alters the byte layout and needs the matching change in both Read and
 * Write.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionRoutineDungeonSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionRoutineDungeon)o);
		}

		public static ConfFactionRoutineDungeon Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionRoutineDungeon d = new ConfFactionRoutineDungeon();
			// Both factors are read as 4-byte floats, so Write must emit exactly 4 bytes for each
			// of them.
			d.challenge_bonus_basic_factor = o.ReadSingle();
			d.challenge_bonus_full_factor = o.ReadSingle();
			d.challenge_bonuses = ArrayConfBonusSerializer.Read(o);
			// The damage bounds are read as 8-byte integers, unlike the 4-byte ids and points that
			// follow.
			d.damage_lower_bound = o.ReadInt64();
			d.damage_upper_bound = o.ReadInt64();
			d.dungeon_id = o.ReadInt32();
			d.fatal_attack_bonuses = ArrayConfBonusSerializer.Read(o);
			d.member_challenge_point_reward = o.ReadInt32();
			d.monster_display_id = o.ReadInt32();
			d.reward_point = o.ReadInt32();
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionRoutineDungeon d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.challenge_bonus_basic_factor);
			o.Write(d.challenge_bonus_full_factor);
			ArrayConfBonusSerializer.Write(o, d.challenge_bonuses);
			o.Write(d.damage_lower_bound);
			o.Write(d.damage_upper_bound);
			o.Write(d.dungeon_id);
			ArrayConfBonusSerializer.Write(o, d.fatal_attack_bonuses);
			o.Write(d.member_challenge_point_reward);
			o.Write(d.monster_display_id);
			o.Write(d.reward_point);
		}
	}

	#pragma warning restore 219, 162
}
