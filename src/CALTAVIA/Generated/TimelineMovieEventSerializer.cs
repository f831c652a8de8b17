/*
 * Converts an Anim.Config.TimelineMovieEvent to binary and back. It writes a presence flag, evt as
 * an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineMovieEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineMovieEvent)o);}
		public static Anim.Config.TimelineMovieEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineMovieEvent v = new Anim.Config.TimelineMovieEvent();
			// The cast back to AnimMovieEventType accepts any Int32, including numbers that name
			// no member.
			v.evt = (Anim.Config.AnimMovieEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineMovieEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
