/*
 * Converts a StopPlayModeDescriptor to and from binary as a presence flag, then layer as a
 * four-byte integer and useLuaImpl as one byte.
 */
using System;
namespace CALTAVIA.Generated {
	public class StopPlayModeDescriptorSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.StopPlayModeDescriptor)o);}
		public static Metadata.StopPlayModeDescriptor Read(System.IO.BinaryReader o) {
			// The field order must match Write. A non-null record takes 1 + 4 + 1 = 6 bytes, and a
			// null one takes only the flag byte.
			if(!o.ReadBoolean()) return null;
			Metadata.StopPlayModeDescriptor v = new Metadata.StopPlayModeDescriptor();
			v.layer = (System.Int32)o.ReadInt32();
			v.useLuaImpl = (System.Boolean)o.ReadBoolean();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.StopPlayModeDescriptor d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write(d.layer);
			o.Write(d.useLuaImpl);
		}
	}
}
