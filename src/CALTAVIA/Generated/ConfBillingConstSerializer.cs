/*
 * Stores ConfBillingConst as a presence flag, then the time_out_hint string, then the
 * wait_server_time Int32.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBillingConstSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBillingConst)o); }public static ConfBillingConst Read(BinaryReader o) {
		// Returns null when the leading flag is false, so callers of Read must handle a missing
		// billing record.
		if(!o.ReadBoolean()) return null;
		return new ConfBillingConst() {
		time_out_hint = StringSerializer.Read(o),
		wait_server_time = o.ReadInt32()
		};
		}
		public static void Write(BinaryWriter o, ConfBillingConst d) {
		o.Write(d != null);
		if (d == null) return; 
		StringSerializer.Write(o, d.time_out_hint);
		o.Write(d.wait_server_time);
		}
	}
}
