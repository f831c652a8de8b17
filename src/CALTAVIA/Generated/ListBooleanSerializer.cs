/*
 * Converts a List of bool to and from a binary stream. The layout is a presence flag, a 32-bit
 * count, then one boolean per element. For example, [true, false] becomes true, 2, true, false.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListBooleanSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<bool>)o);
		}

		public static List<bool> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<bool>(n);
			// Each element is read with ReadBoolean, which matches the single-byte boolean that
			// Write emits.
			for (int i = 0; i < n; ++i) d.Add(o.ReadBoolean());
			return d;
		}

		public static void Write(BinaryWriter o, List<bool> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) o.Write(d[i]);
		}
	}
}
