/*
 * Converts a List of AISubFSMDescriptor to and from a binary stream. The layout is a presence
 * flag, a 32-bit count, then each element through AISubFSMDescriptorSerializer. A null list writes
 * only false, and an empty one writes true and 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListAISubFSMDescriptorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<Metadata.AISubFSMDescriptor>)o);
		}

		public static List<Metadata.AISubFSMDescriptor> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<Metadata.AISubFSMDescriptor>(n);
			// The elements are read back in the same index order that Write used, so list
			// positions survive a round trip.
			for (int i = 0; i < n; ++i) d.Add(AISubFSMDescriptorSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<Metadata.AISubFSMDescriptor> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) AISubFSMDescriptorSerializer.Write(o, d[i]);
		}
	}
}
