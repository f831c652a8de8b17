/*
 * Converts a List of ConfHeroAssistFightPowerResonance to and from a binary stream. The layout is
 * a presence flag, then a 32-bit count, then each entry through
 * ConfHeroAssistFightPowerResonanceSerializer. An empty list still writes true and 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfHeroAssistFightPowerResonanceSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<ConfHeroAssistFightPowerResonance>)o);
		}

		public static List<ConfHeroAssistFightPowerResonance> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<ConfHeroAssistFightPowerResonance>(n);
			// The stored count controls how many element records are consumed, so it must equal
			// the number of records that Write produced.
			for (int i = 0; i < n; ++i) d.Add(ConfHeroAssistFightPowerResonanceSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<ConfHeroAssistFightPowerResonance> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfHeroAssistFightPowerResonanceSerializer.Write(o, d[i]);
		}
	}
}
