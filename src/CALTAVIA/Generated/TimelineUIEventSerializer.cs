/*
 * Uses the same layout as the stage-event serializer, but for TimelineUIEvent: a presence byte,
 * evt as an Int32, param through Poli_TimelineEventParamSerializer, then time. The interface
 * members forward to the static pair.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TimelineUIEventSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TimelineUIEvent)o);
		}
		public static TimelineUIEvent Read (BinaryReader o) {
			// A false flag yields null and consumes nothing more, which matches Write's early
			// return for a null event.
			if (!o.ReadBoolean ()) return null;
			TimelineUIEvent d = new TimelineUIEvent();
			d.evt = (AnimUIEventType)o.ReadInt32 ();
			d.param = Poli_TimelineEventParamSerializer.Read (o);
			d.time = o.ReadSingle ();
			return d;
		}
		public static void Write (BinaryWriter o, TimelineUIEvent d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write ((int)d.evt);
			Poli_TimelineEventParamSerializer.Write (o, d.param);
			o.Write (d.time);
		}
	}
}
