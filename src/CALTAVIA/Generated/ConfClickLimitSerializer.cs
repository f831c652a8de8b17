/*
 * Serializes a ConfClickLimit as a presence flag, a float interval, and the ButtonName enum stored
 * as a 32-bit int, which totals 1 + 4 + 4 = 9 bytes when present.
 */
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfClickLimitSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfClickLimit)o); }
		public static ConfClickLimit Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfClickLimit d = new ConfClickLimit();
			// interval is a 4-byte float and must be read with ReadSingle to match
			// BinaryWriter.Write(float).
			d.interval = o.ReadSingle();
			d.name = (ConfClickLimit.ButtonName)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfClickLimit d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.interval);
			o.Write((int)d.name);
		}
	}
}
