/*
 * Converts a List of CameraPose to and from a binary stream. The layout is a presence flag, a
 * 32-bit count, then each pose through CameraPoseSerializer in list order. A null list writes only
 * a false flag.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListCameraPoseSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<Metadata.CameraPose>)o);
		}

		public static List<Metadata.CameraPose> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<Metadata.CameraPose>(n);
			// The poses are appended in stream order, so the index of each pose matches the list
			// that was written.
			for (int i = 0; i < n; ++i) d.Add(CameraPoseSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<Metadata.CameraPose> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) CameraPoseSerializer.Write(o, d[i]);
		}
	}
}
