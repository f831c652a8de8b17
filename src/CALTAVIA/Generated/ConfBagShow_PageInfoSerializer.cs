/*
 * Serializes ConfBagShow.PageInfo as a presence flag, the dont_show_count boolean, the page name,
 * the pairs array and the pocket type as an Int32. Read casts that Int32 back to
 * ConfBagConst.PocketType. LuaWrite keeps the same order but uses the LuaWrite forms of the string
 * and array serializers.
 */
using System.IO;
                
namespace CALTAVIA.Generated
{
	public class ConfBagShow_PageInfoSerializer : IConfigSerializer { 
		public static void LuaWrite(BinaryWriter o,  ConfBagShow.PageInfo  d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.dont_show_count);
		StringSerializer.LuaWrite(o, d.page_name);
		ArrayConfBagShow_BagItemPairSerializer.LuaWrite(o, d.pairs);
		o.Write((int)d.pocketType);
		}public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBagShow.PageInfo)o); }public static ConfBagShow.PageInfo Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBagShow.PageInfo() {
		dont_show_count = o.ReadBoolean(),
		page_name = StringSerializer.Read(o),
		pairs = ArrayConfBagShow_BagItemPairSerializer.Read(o),
		pocketType = (ConfBagConst.PocketType)o.ReadInt32()
		};
		}
		/// <summary>
		/// BinaryWriter writes no field tags, so adding or reordering a field here without the same
		/// change in Read shifts every later value in the stream.
		/// </summary>
		public static void Write(BinaryWriter o, ConfBagShow.PageInfo d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.dont_show_count);
		StringSerializer.Write(o, d.page_name);
		ArrayConfBagShow_BagItemPairSerializer.Write(o, d.pairs);
		o.Write((int)d.pocketType);
		}
	}
}
