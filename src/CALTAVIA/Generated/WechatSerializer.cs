/*
 * Encodes Wechat settings behind a presence flag: five strings from appIdAndroid to
 * bypassApproval, then isValid. It does this in two ways: Read and Write for config data, reached
 * through the interface members, and LuaWrite, which uses the same order but
 * StringSerializer.LuaWrite for the strings.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WechatSerializer : IConfigSerializer {
		/// <summary>
		/// The field order here must track Write's, since only the string encoder differs between
		/// the two.
		/// </summary>
		public static void LuaWrite (BinaryWriter o, Wechat d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.LuaWrite (o, d.appIdAndroid);
			StringSerializer.LuaWrite (o, d.appIdIOS);
			StringSerializer.LuaWrite (o, d.appSecretAndroid);
			StringSerializer.LuaWrite (o, d.appSecretIOS);
			StringSerializer.LuaWrite (o, d.bypassApproval);
			o.Write (d.isValid);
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
			Write(writer, (Wechat)o);
		}
		public static Wechat Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			Wechat d = new Wechat();
			d.appIdAndroid = StringSerializer.Read (o);
			d.appIdIOS = StringSerializer.Read (o);
			d.appSecretAndroid = StringSerializer.Read (o);
			d.appSecretIOS = StringSerializer.Read (o);
			d.bypassApproval = StringSerializer.Read (o);
			// isValid comes after the strings here, unlike in the Twitter layout, where it leads.
			d.isValid = o.ReadBoolean ();
			return d;
		}
		public static void Write (BinaryWriter o, Wechat d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write (o, d.appIdAndroid);
			StringSerializer.Write (o, d.appIdIOS);
			StringSerializer.Write (o, d.appSecretAndroid);
			StringSerializer.Write (o, d.appSecretIOS);
			StringSerializer.Write (o, d.bypassApproval);
			o.Write (d.isValid);
		}
	}
}
