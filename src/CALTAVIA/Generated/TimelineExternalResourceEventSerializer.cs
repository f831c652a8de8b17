/*
 * Converts an Anim.Config.TimelineExternalResourceEvent to binary and back. It writes a presence
 * flag, evt as an Int32, param through Poli_TimelineEventParamSerializer, then time as a float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineExternalResourceEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineExternalResourceEvent)o);}
		public static Anim.Config.TimelineExternalResourceEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineExternalResourceEvent v = new Anim.Config.TimelineExternalResourceEvent();
			v.evt = (Anim.Config.AnimExternalResourceEventType)o.ReadInt32();
			// param is read inline from the same stream. time is read only after that serializer
			// has consumed its bytes, so the three steps must keep Write's order.
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineExternalResourceEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
