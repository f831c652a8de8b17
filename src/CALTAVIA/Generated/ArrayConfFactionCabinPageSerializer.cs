/*
 * Converts arrays of ConfFactionCabinPage to and from a binary stream as a bool presence flag, an
 * Int32 count, then each element in index order through ConfFactionCabinPageSerializer.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionCabinPageSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionCabinPage[])o);
		}

		public static ConfFactionCabinPage[] Read(BinaryReader o)
		{
			// A null array is stored as a single false byte. An empty array writes true and a
			// count of 0, and reads back as an empty array rather than null.
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfFactionCabinPage[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionCabinPageSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionCabinPage[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionCabinPageSerializer.Write(o, d[i]);
		}
	}
}
