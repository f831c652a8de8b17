/*
 * Serializes a ConfFactionWarFactionReward as a presence flag, the factionBonuses array, a
 * group-type enum stored as an int, and the reward title string. Read rebuilds the fields in the
 * order Write emits them.
 */
namespace CALTAVIA.Generated
{
	#pragma warning disable 219, 162

	public class ConfFactionWarFactionRewardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {
			get { return null; }
		}

		object IConfigSerializer.Read(System.IO.BinaryReader reader) {
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
			Write(writer, (ConfFactionWarFactionReward)o);
		}

		public static ConfFactionWarFactionReward Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfFactionWarFactionReward d = new ConfFactionWarFactionReward();
			d.factionBonuses = ArrayConfFactionWarFactionBonusSerializer.Read(o);
			// The group type is cast from any int, so values with no named FactionWarGroupType
			// member still load.
			d.groupType = (FactionWarGroupType)o.ReadInt32();
			d.rewardTitle = StringSerializer.Read(o);
			return d;
		}

		public static void Write(System.IO.BinaryWriter o, ConfFactionWarFactionReward d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfFactionWarFactionBonusSerializer.Write(o, d.factionBonuses);
			o.Write((int)d.groupType);
			StringSerializer.Write(o, d.rewardTitle);
		}
	}

	#pragma warning restore 219, 162
}
