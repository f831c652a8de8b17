/*
 * Encodes Weibo settings behind a presence flag: five strings from appKeyAndroid to authType, the
 * isValid boolean, then redirectUrl and shareByAppClient. Read and Write handle config data and
 * back the interface members. LuaWrite keeps the same order but writes every string with
 * StringSerializer.LuaWrite.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WeiboSerializer : IConfigSerializer {
		/// <summary>
		/// isValid sits between authType and redirectUrl here, as in Write, because fields go in
		/// name order rather than by type.
		/// </summary>
		public static void LuaWrite (BinaryWriter o, Weibo d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.LuaWrite (o, d.appKeyAndroid);
			StringSerializer.LuaWrite (o, d.appKeyIOS);
			StringSerializer.LuaWrite (o, d.appSecretAndroid);
			StringSerializer.LuaWrite (o, d.appSecretIOS);
			StringSerializer.LuaWrite (o, d.authType);
			o.Write (d.isValid);
			StringSerializer.LuaWrite (o, d.redirectUrl);
			StringSerializer.LuaWrite (o, d.shareByAppClient);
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
		public static Weibo Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			Weibo d = new Weibo();
			d.appKeyAndroid = StringSerializer.Read (o);
			d.appKeyIOS = StringSerializer.Read (o);
			d.appSecretAndroid = StringSerializer.Read (o);
			d.appSecretIOS = StringSerializer.Read (o);
			d.authType = StringSerializer.Read (o);
			// This boolean byte sits between the fifth and sixth strings; reading it at any other
			// point misaligns all the strings that follow.
			d.isValid = o.ReadBoolean ();
			d.redirectUrl = StringSerializer.Read (o);
			d.shareByAppClient = StringSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, Weibo d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write (o, d.appKeyAndroid);
			StringSerializer.Write (o, d.appKeyIOS);
			StringSerializer.Write (o, d.appSecretAndroid);
			StringSerializer.Write (o, d.appSecretIOS);
			StringSerializer.Write (o, d.authType);
			o.Write (d.isValid);
			StringSerializer.Write (o, d.redirectUrl);
			StringSerializer.Write (o, d.shareByAppClient);
		}
	}
}
