/*
 * Serializes ConfBountyMissionMainData as a presence flag, the bonus array, mission name,
 * cleanout-condition array, description, dungeon_id, icon path, id, startLevel and weight. Arrays
 * and strings are delegated to their serializers, Int32 fields are written directly, and Read
 * mirrors this order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBountyMissionMainDataSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBountyMissionMainData)o); }public static ConfBountyMissionMainData Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBountyMissionMainData() {
		bonusArray = ArrayConfBonusSerializer.Read(o),
		bounty_mission_name = StringSerializer.Read(o),
		cleanout_conditions = ArrayConfCleanoutConditionSerializer.Read(o),
		descript = StringSerializer.Read(o),
		dungeon_id = o.ReadInt32(),
		icon_path = StringSerializer.Read(o),
		id = o.ReadInt32(),
		startLevel = o.ReadInt32(),
		weight = o.ReadInt32()
		};
		}
		/// <summary>
		/// Write emits fields in the same alphabetical-by-name order as Read, so a new field must
		/// be placed at the same position in both methods.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBountyMissionMainData d) {
		o.Write(d != null);
		if (d == null) return; 
		ArrayConfBonusSerializer.Write(o, d.bonusArray);
		StringSerializer.Write(o, d.bounty_mission_name);
		ArrayConfCleanoutConditionSerializer.Write(o, d.cleanout_conditions);
		StringSerializer.Write(o, d.descript);
		o.Write(d.dungeon_id);
		StringSerializer.Write(o, d.icon_path);
		o.Write(d.id);
		o.Write(d.startLevel);
		o.Write(d.weight);
		}
	}
}
