/*
 * Reads and writes nullable strings as a presence flag followed by BinaryWriter's length-prefixed
 * UTF-8 form. The other serializers here call it for their string fields.
 */
using System;
namespace CALTAVIA.Generated {
	public class StringSerializer: IConfigSerializer {
		/// <summary>
		/// Emits exactly the same bytes as Write.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, string d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((System.String)d);
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (System.String)o);}
		public static string Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			 System.String v = null;
			// Example: "abc" takes one flag byte, one length byte and three character bytes, five
			// bytes in all.
			v = (System.String)o.ReadString();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o,  System.String d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((System.String)d);
		}
	}
}
