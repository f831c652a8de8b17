/*
 * Maps Anim.Config.GotoPlayParam to a binary record, using fully qualified System.IO names rather
 * than using directives. Its implicit parameterless constructor and static Read let
 * GeneratorVersion register it under Anim.Config.GotoPlayParam.
 */
namespace CALTAVIA.Generated {
	/// <summary>
	/// Serializes GotoPlayParam as a presence flag followed by its fields in name order:
	/// condition, frame, label, testCount.
	/// </summary>
	public class GotoPlayParamSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		/// <summary>
		/// Any object that is not a GotoPlayParam makes the cast throw. Null passes the cast and is
		/// written as a lone false byte.
		/// </summary>
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.GotoPlayParam)o);}
		public static Anim.Config.GotoPlayParam Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.GotoPlayParam v = new Anim.Config.GotoPlayParam();
			v.condition = StringSerializer.Read(o);
			// frame sits between the two strings, so its offset depends on the length of
			// condition.
			v.frame = o.ReadInt32();
			v.label = StringSerializer.Read(o);
			v.testCount = o.ReadInt32();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.GotoPlayParam d) {
			o.Write(d != null);
			if(d == null) return;
			StringSerializer.Write(o, d.condition);
			o.Write(d.frame);
			StringSerializer.Write(o, d.label);
			o.Write(d.testCount);
		}
	}
}
