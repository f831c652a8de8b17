/*
 * Converts a List of CharacterAttribute to and from a binary stream. The layout is a presence
 * flag, then a 32-bit count, then each attribute through CharacterAttributeSerializer. An empty
 * list still writes true and a zero count.
 */
using Metadata;
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListCharacterAttributeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<CharacterAttribute>)o);
		}

		public static List<CharacterAttribute> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<CharacterAttribute>(n);
			// Each element record is consumed by CharacterAttributeSerializer.Read, which leaves
			// the stream at the start of the next element.
			for (int i = 0; i < n; ++i) d.Add(CharacterAttributeSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<CharacterAttribute> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) CharacterAttributeSerializer.Write(o, d[i]);
		}
	}
}
