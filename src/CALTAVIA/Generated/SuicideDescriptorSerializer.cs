/*
 * Converts a SuicideDescriptor to and from binary with the same layout as the stop-play-mode
 * record: a presence flag, layer as an Int32 and useLuaImpl as a Boolean.
 */
using System;
namespace CALTAVIA.Generated {
	public class SuicideDescriptorSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.SuicideDescriptor)o);}
		public static Metadata.SuicideDescriptor Read(System.IO.BinaryReader o) {
			// Returns null after reading a single false byte; otherwise the two fields follow in
			// the order Write used.
			if(!o.ReadBoolean()) return null;
			Metadata.SuicideDescriptor v = new Metadata.SuicideDescriptor();
			v.layer = (System.Int32)o.ReadInt32();
			v.useLuaImpl = (System.Boolean)o.ReadBoolean();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.SuicideDescriptor d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
