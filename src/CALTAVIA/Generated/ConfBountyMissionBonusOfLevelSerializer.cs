/*
 * Stores ConfBountyMissionBonusOfLevel as a presence flag, the Int32 level, then levelOfBonus, an
 * array handled by the container-array serializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBountyMissionBonusOfLevelSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBountyMissionBonusOfLevel)o); }public static ConfBountyMissionBonusOfLevel Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBountyMissionBonusOfLevel() {
		level = o.ReadInt32(),
		levelOfBonus = ArrayConfBountyMissionBonusContinerSerializer.Read(o)
		};
		}
		/// <summary>
		/// level precedes the array on both sides. A null record stops after the false flag, and
		/// Read returns null at the matching point.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBountyMissionBonusOfLevel d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.level);
		ArrayConfBountyMissionBonusContinerSerializer.Write(o, d.levelOfBonus);
		}
	}
}
