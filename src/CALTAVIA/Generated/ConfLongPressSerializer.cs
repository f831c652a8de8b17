/*
 * Stores a ConfLongPress record as a presence flag, the Int32 press_times and then timespan.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLongPressSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfLongPress)o);
		}

		public static ConfLongPress Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLongPress d = new ConfLongPress();
			d.press_times =  o.ReadInt32();
			// timespan is read with ReadSingle, so the Write call must resolve to the 4-byte float
			// overload for the two sides to line up.
			d.timespan =  o.ReadSingle();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLongPress d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.press_times);
			o.Write(d.timespan);
		}
	}
}
