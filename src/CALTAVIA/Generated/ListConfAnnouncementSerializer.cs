/*
 * Converts a List of ConfAnnouncement to and from a binary stream. The layout is a presence flag,
 * a 32-bit count, then each element through ConfAnnouncementSerializer in order. A null list is
 * one false flag.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfAnnouncementSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<ConfAnnouncement>)o);
		}

		public static List<ConfAnnouncement> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			// The stored count sizes the list before the loop, so n = 0 yields an empty list and
			// not null.
			var d = new List<ConfAnnouncement>(n);
			for (int i = 0; i < n; ++i) d.Add(ConfAnnouncementSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<ConfAnnouncement> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfAnnouncementSerializer.Write(o, d[i]);
		}
	}
}
