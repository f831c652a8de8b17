/*
 * Reads and writes TimelineStageEvent records as a presence flag followed by evt, param and time.
 * The IConfigSerializer members just forward to the static Read and Write, whose field order must
 * match exactly.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TimelineStageEventSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TimelineStageEvent)o);
		}
		public static TimelineStageEvent Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			TimelineStageEvent d = new TimelineStageEvent();
			// Any Int32 is cast without a range check, so undefined enum values pass through.
			d.evt = (AnimStageEventType)o.ReadInt32 ();
			d.param = Poli_TimelineEventParamSerializer.Read (o);
			d.time = o.ReadSingle ();
			return d;
		}
		public static void Write (BinaryWriter o, TimelineStageEvent d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write ((int)d.evt);
			Poli_TimelineEventParamSerializer.Write (o, d.param);
			o.Write (d.time);
		}
	}
}
