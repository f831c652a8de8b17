/*
 * Round-trips ConfBountyMissionLevelWeight as a presence flag followed by two Int32 values,
 * star_level then weight. Read consumes nine bytes for a present record and one for a null one.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBountyMissionLevelWeightSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBountyMissionLevelWeight)o); }public static ConfBountyMissionLevelWeight Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBountyMissionLevelWeight() {
		star_level = o.ReadInt32(),
		weight = o.ReadInt32()
		};
		}
		/// <summary>
		/// A null record becomes the single false byte, and Read turns that back into null.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBountyMissionLevelWeight d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.star_level);
		o.Write(d.weight);
		}
	}
}
