/*
 * Encodes Twitter settings, isValid then redirectUrl behind a presence flag, in two forms. Read
 * and Write handle config data and back the interface members, while LuaWrite keeps the same order
 * but sends the string through StringSerializer.LuaWrite.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TwitterSerializer : IConfigSerializer {
		/// <summary>
		/// Uses the same flag and field order as Write; only the string encoder differs.
		/// </summary>
		public static void LuaWrite (BinaryWriter o, Twitter d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.isValid);
			StringSerializer.LuaWrite (o, d.redirectUrl);
		}

		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (Twitter)o);
		}
		public static Twitter Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			Twitter d = new Twitter();
			d.isValid = o.ReadBoolean ();
			d.redirectUrl = StringSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, Twitter d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.isValid);
			StringSerializer.Write (o, d.redirectUrl);
		}
	}
}
