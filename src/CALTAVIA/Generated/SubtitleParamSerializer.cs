/*
 * Converts an Anim.Config.SubtitleParam to binary and back. It writes a presence flag, then
 * content through StringSerializer, then duration as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class SubtitleParamSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.SubtitleParam)o);}
		public static Anim.Config.SubtitleParam Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.SubtitleParam v = new Anim.Config.SubtitleParam();
			// content can be null inside a non-null SubtitleParam, because StringSerializer
			// records its own flag before the text.
			v.content = StringSerializer.Read(o);
			v.duration = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.SubtitleParam d) {
			o.Write(d != null);
			if(d == null) return;
			StringSerializer.Write(o, d.content);
			o.Write(d.duration);
		}
	}
}
