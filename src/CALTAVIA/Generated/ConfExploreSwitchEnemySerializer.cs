/*
 * Reads and writes a ConfExploreSwitchEnemy record with the same byte layout as the match-enemy
 * record: presence flag, probability group array, id, then fight power range.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreSwitchEnemySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreSwitchEnemy)o);
		}
		
		public static ConfExploreSwitchEnemy Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreSwitchEnemy d = new ConfExploreSwitchEnemy();
			d.fight_power_prob_groups = ArrayConfEnemyFightPowerProbabilitySerializer.Read(o);
			d.id = o.ReadInt32();
			d.player_fight_power_range = RangeSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreSwitchEnemy d)
		{
			o.Write(d != null);
			if (d == null) return;
			// Changing this order without changing Read makes id and the range parse from the
			// wrong bytes.
			ArrayConfEnemyFightPowerProbabilitySerializer.Write(o, d.fight_power_prob_groups);
			o.Write(d.id);
			RangeSerializer.Write(o, d.player_fight_power_range);
		}
	}
}
