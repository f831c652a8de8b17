/*
 * Converts a List of EventData to and from a binary stream. The layout is a presence flag, a
 * 32-bit count, then each event through EventDataSerializer in list order. A null list writes only
 * a false flag.
 */
using Metadata;
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListEventDataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<EventData>)o);
		}

		public static List<EventData> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<EventData>(n);
			// The events are read in the same index order that Write used, so the sequence of
			// events is kept.
			for (int i = 0; i < n; ++i) d.Add(EventDataSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<EventData> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) EventDataSerializer.Write(o, d[i]);
		}
	}
}
