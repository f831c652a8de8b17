/*
 * Converts an Anim.Config.TimelineGadgetEvent to binary and back. It writes a presence flag, evt
 * as an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineGadgetEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineGadgetEvent)o);}
		public static Anim.Config.TimelineGadgetEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineGadgetEvent v = new Anim.Config.TimelineGadgetEvent();
			// Casting the Int32 back to AnimGadgetEventType does no range check, so an event
			// number with no named member still loads.
			v.evt = (Anim.Config.AnimGadgetEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineGadgetEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
