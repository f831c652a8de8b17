/*
 * Reads and writes a ConfBag as a presence flag, an Int32 id and an unlock-cost array, in that
 * fixed order. Read must consume the fields in exactly the order Write emits them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfBagSerializer : IConfigSerializer { 
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBag)o); }public static ConfBag Read(BinaryReader o) {
		// A false flag means the writer had a null ConfBag, so null is returned and nothing
		// further is read.
		if(!o.ReadBoolean()) return null;
		return new ConfBag() {
		id = o.ReadInt32(),
		unlock_costs = ArrayConfCostSerializer.Read(o)
		};
		}
		public static void Write(BinaryWriter o, ConfBag d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.id);
		ArrayConfCostSerializer.Write(o, d.unlock_costs);
		}
	}
}
