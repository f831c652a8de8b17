using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using CALTAVIA.Config;
using CALTAVIA.Mono;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WeiboSerializer : IConfigSerializer {
		/// <summary>
		/// Uses the same order as Write, with isValid placed between authType and redirectUrl; the
		/// strings are written through LuaWrite.
		/// </summary>
		public static void LuaWrite (BinaryWriter o, Weibo d) {
			o.Write (d != null);
			if (d == null) return;
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.appKeyAndroid);
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.appKeyIOS);
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.appSecretAndroid);
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.appSecretIOS);
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.authType);
			o.Write (d.isValid);
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.redirectUrl);
			global::CALTAVIA.Generated.StringSerializer.LuaWrite (o, d.shareByAppClient);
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
			Write(writer, (Weibo)o);
		}
		/// <summary>
		/// Reads five strings, then the isValid bool, then two more strings; isValid sits in the
		/// middle of the record because of the alphabetical field order.
		/// </summary>
		public static Weibo Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			Weibo d = new Weibo();
			d.appKeyAndroid = global::CALTAVIA.Generated.StringSerializer.Read (o);
			d.appKeyIOS = global::CALTAVIA.Generated.StringSerializer.Read (o);
			d.appSecretAndroid = global::CALTAVIA.Generated.StringSerializer.Read (o);
			d.appSecretIOS = global::CALTAVIA.Generated.StringSerializer.Read (o);
			d.authType = global::CALTAVIA.Generated.StringSerializer.Read (o);
			d.isValid = o.ReadBoolean ();
			d.redirectUrl = global::CALTAVIA.Generated.StringSerializer.Read (o);
			d.shareByAppClient = global::CALTAVIA.Generated.StringSerializer.Read (o);
			return d;
		}
		/// <summary>
		/// The order must match Read and LuaWrite exactly.
		/// </summary>
		public static void Write (BinaryWriter o, Weibo d) {
			o.Write (d != null);
			if (d == null) return;
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.appKeyAndroid);
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.appKeyIOS);
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.appSecretAndroid);
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.appSecretIOS);
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.authType);
			o.Write (d.isValid);
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.redirectUrl);
			global::CALTAVIA.Generated.StringSerializer.Write (o, d.shareByAppClient);
		}
	}
}
