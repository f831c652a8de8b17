/*
 * Serializes ConfBagShow records in two binary forms. LuaWrite calls the LuaWrite variants of the
 * string and page-info array serializers. Write and Read form the matching pair used through
 * IConfigSerializer. Both writers emit the same field order, led by a presence flag.
 */
using System.IO;
                
namespace CALTAVIA.Generated
{
	public class ConfBagShowSerializer : IConfigSerializer { 
		/// <summary>
		/// The field order matches Write; only the nested string and array calls switch to their
		/// LuaWrite forms.
		/// </summary>
		public static void LuaWrite(BinaryWriter o,  ConfBagShow  d) {
		o.Write(d != null);
		if (d == null) return; 
		// The enum is stored as its int value and Read casts the Int32 back to ModuleName, so
		// changing the enum's numeric values changes what stored data means.
		o.Write((int)d.bag_module);
		StringSerializer.LuaWrite(o, d.btn_name);
		StringSerializer.LuaWrite(o, d.btn_sprite);
		o.Write(d.id);
		o.Write(d.is_lua);
		ArrayConfBagShow_PageInfoSerializer.LuaWrite(o, d.page_infos);
		o.Write(d.showinhomelandonly);
		}public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBagShow)o); }public static ConfBagShow Read(BinaryReader o) {
		// A false leading boolean yields null and reads no further bytes, mirroring the early
		// return in both writers.
		if(!o.ReadBoolean()) return null;
		return new ConfBagShow() {
		bag_module = (ModuleName)o.ReadInt32(),
		btn_name = StringSerializer.Read(o),
		btn_sprite = StringSerializer.Read(o),
		id = o.ReadInt32(),
		is_lua = o.ReadBoolean(),
		page_infos = ArrayConfBagShow_PageInfoSerializer.Read(o),
		showinhomelandonly = o.ReadBoolean()
		};
		}
		public static void Write(BinaryWriter o, ConfBagShow d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write((int)d.bag_module);
		StringSerializer.Write(o, d.btn_name);
		StringSerializer.Write(o, d.btn_sprite);
		o.Write(d.id);
		o.Write(d.is_lua);
		ArrayConfBagShow_PageInfoSerializer.Write(o, d.page_infos);
		o.Write(d.showinhomelandonly);
		}
	}
}
