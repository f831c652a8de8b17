/*
 * Converts an Anim.Config.TimelinePlayControlEvent to binary and back. It writes a presence flag,
 * evt as an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelinePlayControlEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelinePlayControlEvent)o);}
		public static Anim.Config.TimelinePlayControlEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelinePlayControlEvent v = new Anim.Config.TimelinePlayControlEvent();
			// The cast back to AnimPlayControlEventType does not check the value. param follows
			// inline, so time is read only after its bytes are consumed.
			v.evt = (Anim.Config.AnimPlayControlEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelinePlayControlEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
