/*
 * Converts an Anim.Config.TimelineGlobalControlEvent to binary and back. It writes a presence
 * flag, evt as an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte
 * float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineGlobalControlEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineGlobalControlEvent)o);}
		public static Anim.Config.TimelineGlobalControlEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineGlobalControlEvent v = new Anim.Config.TimelineGlobalControlEvent();
			v.evt = (Anim.Config.AnimGlobalControlEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineGlobalControlEvent d) {
			o.Write(d != null);
			if(d == null) return;
			// The enum is written as its Int32 value, matching ReadInt32 in Read. param then goes
			// through the same nested serializer before time, in the order Read expects.
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
