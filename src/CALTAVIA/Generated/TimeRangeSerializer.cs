/*
 * Converts a TimeRange to binary and back. begin_time and end_time are stored as Int64 values:
 * Ticks divided by 10,000,000 when written, then multiplied back on read.
 */
namespace CALTAVIA.Generated {
	public class TimeRangeSerializer: IConfigSerializer {
		public static void LuaWrite(System.IO.BinaryWriter o, TimeRange d) {
			o.Write(d != null);
			if(d == null) return;
			// Emits the same bytes as Write.
			o.Write(d.begin_time.Ticks / 10000000);
			o.Write(d.end_time.Ticks / 10000000);
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (TimeRange)o);}
		public static TimeRange Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			TimeRange v = new TimeRange();
			// Multiplying restores the scale but not any remainder lost in Write's integer
			// division. For example, Ticks 905,000,000 is stored as 90 and reads back as
			// 900,000,000.
			v.begin_time = new SerializableTimeSpan(o.ReadInt64() * 10000000);
			v.end_time = new SerializableTimeSpan(o.ReadInt64() * 10000000);
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, TimeRange d) {
			o.Write(d != null);
			if(d == null) return;
			o.Write(d.begin_time.Ticks / 10000000);
			o.Write(d.end_time.Ticks / 10000000);
		}
	}
}
