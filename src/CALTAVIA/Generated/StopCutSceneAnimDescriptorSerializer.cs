/*
 * Converts a StopCutSceneAnimDescriptor to and from a binary stream. It writes a presence flag,
 * then id, layer and useLuaImpl in that fixed order, so Read must consume exactly what Write
 * emits.
 */
using System;
namespace CALTAVIA.Generated {
	public class StopCutSceneAnimDescriptorSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.StopCutSceneAnimDescriptor)o);}
		public static Metadata.StopCutSceneAnimDescriptor Read(System.IO.BinaryReader o) {
			// A false flag means Write was given null and wrote nothing after it, so this returns
			// null after reading one byte.
			if(!o.ReadBoolean()) return null;
			Metadata.StopCutSceneAnimDescriptor v = new Metadata.StopCutSceneAnimDescriptor();
			v.id = (System.Int32)o.ReadInt32();
			v.layer = (System.Int32)o.ReadInt32();
			v.useLuaImpl = (System.Boolean)o.ReadBoolean();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.StopCutSceneAnimDescriptor d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write(d.id);
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
