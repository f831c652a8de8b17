/*
 * Serializes a ConfExploreMatchEnemy record: presence flag, an array of fight power probability
 * groups, id, then the player fight power range. The layout is the same as the switch-enemy
 * serializer, field for field.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreMatchEnemySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreMatchEnemy)o);
		}
		
		public static ConfExploreMatchEnemy Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreMatchEnemy d = new ConfExploreMatchEnemy();
			// The array is read before id, so Write must emit it first as well.
			d.fight_power_prob_groups = ArrayConfEnemyFightPowerProbabilitySerializer.Read(o);
			d.id = o.ReadInt32();
			d.player_fight_power_range = RangeSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreMatchEnemy d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfEnemyFightPowerProbabilitySerializer.Write(o, d.fight_power_prob_groups);
			o.Write(d.id);
			RangeSerializer.Write(o, d.player_fight_power_range);
		}
	}
}
