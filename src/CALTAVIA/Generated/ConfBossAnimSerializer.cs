/*
 * Serializes ConfBossAnim as a presence flag, anim_id, three strings (badge, boss_name, effect),
 * id, then title. Integers go through BinaryWriter directly and strings through StringSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBossAnimSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBossAnim)o); }public static ConfBossAnim Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBossAnim() {
		anim_id = o.ReadInt32(),
		badge = StringSerializer.Read(o),
		boss_name = StringSerializer.Read(o),
		effect = StringSerializer.Read(o),
		id = o.ReadInt32(),
		title = StringSerializer.Read(o)
		};
		}
		public static void Write(BinaryWriter o, ConfBossAnim d) {
		o.Write(d != null);
		if (d == null) return; 
		// id sits between the strings rather than first, so Read must keep this exact interleaving
		// of Int32 and string reads.
		o.Write(d.anim_id);
		StringSerializer.Write(o, d.badge);
		StringSerializer.Write(o, d.boss_name);
		StringSerializer.Write(o, d.effect);
		o.Write(d.id);
		StringSerializer.Write(o, d.title);
		}
	}
}
