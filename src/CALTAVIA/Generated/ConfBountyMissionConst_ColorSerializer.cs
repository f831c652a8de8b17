/*
 * Serializes ConfBountyMissionConst.Color as three Int32 values in b, g, r order with no presence
 * flag.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBountyMissionConst_ColorSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBountyMissionConst.Color)o); }public static ConfBountyMissionConst.Color Read(BinaryReader o) {
		// No presence byte precedes the channels, so Read always builds a Color and consumes
		// exactly twelve bytes.
		return new ConfBountyMissionConst.Color() {
		b = o.ReadInt32(),
		g = o.ReadInt32(),
		r = o.ReadInt32()
		};
		}
		public static void Write(BinaryWriter o, ConfBountyMissionConst.Color d) {
		o.Write(d.b);
		o.Write(d.g);
		o.Write(d.r);
		}
	}
}
