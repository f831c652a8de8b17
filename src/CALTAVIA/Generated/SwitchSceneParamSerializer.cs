/*
 * Converts an Anim.Config.SwitchSceneParam to binary and back. Its only field, sceneGuid, goes
 * through StringSerializer, so a record carries two presence flags: the outer one for the object
 * and an inner one for the string.
 */
namespace CALTAVIA.Generated {
	public class SwitchSceneParamSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.SwitchSceneParam)o);}
		public static Anim.Config.SwitchSceneParam Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.SwitchSceneParam v = new Anim.Config.SwitchSceneParam();
			v.sceneGuid = StringSerializer.Read(o);
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.SwitchSceneParam d) {
			o.Write(d != null);
			if(d == null) return;
			StringSerializer.Write(o, d.sceneGuid);
		}
	}
}
