/*
 * Converts an Anim.Config.TimelineHeroEvent to binary and back. It writes a presence flag, evt as
 * an Int32, param through Poli_TimelineEventParamSerializer, and time as a four-byte float.
 */
using System;
namespace CALTAVIA.Generated {
	public class TimelineHeroEventSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Anim.Config.TimelineHeroEvent)o);}
		public static Anim.Config.TimelineHeroEvent Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Anim.Config.TimelineHeroEvent v = new Anim.Config.TimelineHeroEvent();
			// evt uses AnimCharacterEventType, the same enum as the monster and NPC event
			// serializers here. The cast does not validate the number.
			v.evt = (Anim.Config.AnimCharacterEventType)o.ReadInt32();
			v.param = Poli_TimelineEventParamSerializer.Read(o);
			v.time = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.TimelineHeroEvent d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write((Int32)d.evt);
			Poli_TimelineEventParamSerializer.Write(o, d.param);
			o.Write(d.time);
		}
	}
}
