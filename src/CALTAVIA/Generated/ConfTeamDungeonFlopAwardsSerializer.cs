/*
 * Reads and writes the flop award set for one level: a level number followed by two award-unit
 * arrays, rare units first.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTeamDungeonFlopAwardsSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTeamDungeonFlopAwards)o); }
		public static ConfTeamDungeonFlopAwards Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTeamDungeonFlopAwards();
			d.level = o.ReadInt32();
			// Both arrays use the same element serializer, so swapping rareunits and units in only
			// one of Read or Write would silently exchange the two lists.
			d.rareunits = ArrayConfFlopAwardUnitSerializer.Read(o);
			d.units = ArrayConfFlopAwardUnitSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfTeamDungeonFlopAwards d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.level);
			ArrayConfFlopAwardUnitSerializer.Write(o, d.rareunits);
			ArrayConfFlopAwardUnitSerializer.Write(o, d.units);
		}
	}
}
