/*
 * Round-trips ConfBootUi as a presence flag followed by the boot_cmds array and then the
 * boot_windows array, each handled by its own array serializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBootUiSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBootUi)o); }public static ConfBootUi Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBootUi() {
		boot_cmds = ArrayConfCmdSerializer.Read(o),
		boot_windows = ArrayConfWindowSerializer.Read(o)
		};
		}
		/// <summary>
		/// The arrays must stay in the order commands then windows to match Read, since neither
		/// carries a marker telling them apart.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBootUi d) {
		o.Write(d != null);
		if (d == null) return; 
		ArrayConfCmdSerializer.Write(o, d.boot_cmds);
		ArrayConfWindowSerializer.Write(o, d.boot_windows);
		}
	}
}
