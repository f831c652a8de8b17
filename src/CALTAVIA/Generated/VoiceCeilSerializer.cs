/*
 * Serializes VoiceCeil as a presence flag, the Int32 key and the value string through
 * StringSerializer. The interface members forward to the static Read and Write.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class VoiceCeilSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (VoiceCeil)o);
		}
		public static VoiceCeil Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			VoiceCeil d = new VoiceCeil();
			d.key = o.ReadInt32 ();
			// key is read before value, matching Write; swapping either side would break every
			// record after it in the stream.
			d.value = StringSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, VoiceCeil d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.key);
			StringSerializer.Write (o, d.value);
		}
	}
}
