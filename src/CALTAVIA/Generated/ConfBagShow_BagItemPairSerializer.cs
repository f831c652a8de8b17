/*
 * Converts ConfBagShow.BagItemPair to and from binary as a presence flag, the BagType stored as an
 * Int32, then the page_type array. LuaWrite emits the same layout but hands the array to its
 * LuaWrite form.
 */
using System.IO;
                
namespace CALTAVIA.Generated
{
	public class ConfBagShow_BagItemPairSerializer : IConfigSerializer { 
		public static void LuaWrite(BinaryWriter o,  ConfBagShow.BagItemPair  d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write((int)d.bag_type);
		ArrayTypeSerializer.LuaWrite(o, d.page_type);
		}public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBagShow.BagItemPair)o); }public static ConfBagShow.BagItemPair Read(BinaryReader o) {
		// A false flag yields null and reads nothing more, matching Write's early return for a
		// null pair.
		if(!o.ReadBoolean()) return null;
		return new ConfBagShow.BagItemPair() {
		bag_type = (BagType)o.ReadInt32(),
		page_type = ArrayTypeSerializer.Read(o)
		};
		}
		public static void Write(BinaryWriter o, ConfBagShow.BagItemPair d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write((int)d.bag_type);
		ArrayTypeSerializer.Write(o, d.page_type);
		}
	}
}
