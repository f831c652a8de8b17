/*
 * Converts a List of ConfHeroAssistResonance to and from a binary stream. The layout is a presence
 * flag, a 32-bit count, then each element through ConfHeroAssistResonanceSerializer in order. A
 * null list is a single false flag.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfHeroAssistResonanceSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<ConfHeroAssistResonance>)o);
		}

		public static List<ConfHeroAssistResonance> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			// The count read from the stream becomes the initial list capacity, for example 4
			// reserves four slots.
			var d = new List<ConfHeroAssistResonance>(n);
			for (int i = 0; i < n; ++i) d.Add(ConfHeroAssistResonanceSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<ConfHeroAssistResonance> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfHeroAssistResonanceSerializer.Write(o, d[i]);
		}
	}
}
