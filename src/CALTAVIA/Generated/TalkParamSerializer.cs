/*
 * Converts an Anim.Config.TalkParam to binary and back as an object presence flag followed by the
 * talk string in StringSerializer format.
 */
namespace CALTAVIA.Generated {
	public class TalkParamSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TalkParam)o);}
		public static Anim.Config.TalkParam Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TalkParam v = new Anim.Config.TalkParam();
			// A null talk reads back as null, because its inner flag is stored separately from the
			// outer one.
			v.talk = StringSerializer.Read(o);
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TalkParam d) {
			o.Write(d != null);
			if(d == null) return;
			StringSerializer.Write(o, d.talk);
		}
	}
}
