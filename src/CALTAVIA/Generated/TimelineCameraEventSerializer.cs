/*
 * Converts an Anim.Config.TimelineCameraEvent to binary and back. It writes a presence flag, evt
 * as an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineCameraEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineCameraEvent)o);}
		public static Anim.Config.TimelineCameraEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineCameraEvent v = new Anim.Config.TimelineCameraEvent();
			// The cast from Int32 does not validate, so an undefined AnimCameraEventType number
			// loads as is. time comes last, so it is read only after param's bytes.
			v.evt = (Anim.Config.AnimCameraEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineCameraEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
