/*
 * Serializes a ConfExploreAttackAward record: presence flag, an array of nested attack awards, id,
 * then a player fight power range via RangeSerializer. Reading follows exactly the order Write
 * uses.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreAttackAwardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreAttackAward)o);
		}
		
		public static ConfExploreAttackAward Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreAttackAward d = new ConfExploreAttackAward();
			d.awards = ArrayConfExploreAttackAward_ConfAttackAwardSerializer.Read(o);
			d.id = o.ReadInt32();
			// The range comes last, so RangeSerializer can consume any number of bytes without
			// disturbing this record's other fields.
			d.player_fight_power_range = RangeSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreAttackAward d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfExploreAttackAward_ConfAttackAwardSerializer.Write(o, d.awards);
			o.Write(d.id);
			RangeSerializer.Write(o, d.player_fight_power_range);
		}
	}
}
