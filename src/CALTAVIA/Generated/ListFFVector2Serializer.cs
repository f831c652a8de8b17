/*
 * Converts a List of FFVector2 to and from a binary stream. The layout is a presence flag, a
 * 32-bit count, then each vector through FFVector2Serializer. An empty list writes true and a zero
 * count.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListFFVector2Serializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<FFVector2>)o);
		}

		public static List<FFVector2> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<FFVector2>(n);
			// The vectors are appended in stream order, so the list order matches the list that
			// was written.
			for (int i = 0; i < n; ++i) d.Add(FFVector2Serializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<FFVector2> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) FFVector2Serializer.Write(o, d[i]);
		}
	}
}
