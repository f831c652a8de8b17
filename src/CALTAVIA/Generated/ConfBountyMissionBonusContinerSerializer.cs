/*
 * Wraps a single ConfBonus array. The record is a presence flag followed by missionbonus, written
 * and read through the bonus-array serializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBountyMissionBonusContinerSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBountyMissionBonusContiner)o); }public static ConfBountyMissionBonusContiner Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBountyMissionBonusContiner() {
		missionbonus = ArrayConfBonusSerializer.Read(o)
		};
		}
		public static void Write(BinaryWriter o, ConfBountyMissionBonusContiner d) {
		// A null container writes only false. A non-null container passes its missionbonus array
		// to the array serializer even when that array is null or empty.
		o.Write(d != null);
		if (d == null) return; 
		ArrayConfBonusSerializer.Write(o, d.missionbonus);
		}
	}
}
