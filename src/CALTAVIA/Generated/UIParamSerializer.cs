/*
 * Reads and writes UIParam as a presence flag, the parameter string, position via
 * Vector2Serializer and the ui string. Read and Write must visit these three in the same order,
 * and the interface members simply forward.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class UIParamSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (UIParam)o);
		}
		public static UIParam Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			UIParam d = new UIParam();
			d.parameter = StringSerializer.Read (o);
			// Vector2Serializer adds no flag of its own, so position always takes two singles
			// here.
			d.position = Vector2Serializer.Read (o);
			d.ui = StringSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, UIParam d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write (o, d.parameter);
			Vector2Serializer.Write (o, d.position);
			StringSerializer.Write (o, d.ui);
		}
	}
}
