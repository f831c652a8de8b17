/*
 * Converts a List of AIStateDescriptor to and from a binary stream. The layout is a presence flag,
 * a 32-bit count, then each element through AIStateDescriptorSerializer in list order. A null list
 * is a single false flag, while an empty list writes true followed by a zero count.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListAIStateDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<Metadata.AIStateDescriptor>)o);
		}

		public static List<Metadata.AIStateDescriptor> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			// The stored count sets the initial capacity, so for n = 3 room for three is reserved
			// before the three elements are read.
			var d = new List<Metadata.AIStateDescriptor>(n);
			for (int i = 0; i < n; ++i) d.Add(AIStateDescriptorSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<Metadata.AIStateDescriptor> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) AIStateDescriptorSerializer.Write(o, d[i]);
		}
	}
}
