/*
 * Converts a TalkingNPCAutoSpeakTemplate to binary and back. It writes a presence flag, then the
 * begin, end and loop action strings through StringSerializer, then dialogID as a four-byte
 * integer.
 */
using System;
namespace CALTAVIA.Generated {
	public class TalkingNPCAutoSpeakTemplateSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.TalkingNPCAutoSpeakTemplate)o);}
		public static Metadata.TalkingNPCAutoSpeakTemplate Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Metadata.TalkingNPCAutoSpeakTemplate v = new Metadata.TalkingNPCAutoSpeakTemplate();
			// The three strings must be read in the same begin, end, loop order that Write uses.
			// Swapping two of them would silently exchange their values rather than fail, since
			// they share one type.
			v.actionBegin = StringSerializer.Read(o);
			v.actionEnd = StringSerializer.Read(o);
			v.actionLoop = StringSerializer.Read(o);
			v.dialogID = (System.Int32)o.ReadInt32();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.TalkingNPCAutoSpeakTemplate d) {
			o.Write(d != null);
			if(d == null) return;
			StringSerializer.Write(o, d.actionBegin);
			StringSerializer.Write(o, d.actionEnd);
			StringSerializer.Write(o, d.actionLoop);
			o.Write(d.dialogID);
		}
	}
}
