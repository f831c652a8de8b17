/*
 * Converts an Anim.Config.TimelineMonsterEvent to binary and back. It writes a presence flag, evt
 * as an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineMonsterEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineMonsterEvent)o);}
		public static Anim.Config.TimelineMonsterEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineMonsterEvent v = new Anim.Config.TimelineMonsterEvent();
			// A false flag already returned null above. Otherwise evt, param and time are read in
			// Write's order, and time only after param's inline bytes.
			v.evt = (Anim.Config.AnimCharacterEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineMonsterEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
