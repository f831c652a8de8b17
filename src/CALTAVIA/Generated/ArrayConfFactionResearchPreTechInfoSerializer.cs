/*
 * Reads and writes ConfFactionResearchPreTechInfo arrays. The class has a parameterless
 * constructor and a public static Read(BinaryReader), so GeneratorVersion registers it under
 * ConfFactionResearchPreTechInfo[].
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionResearchPreTechInfoSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionResearchPreTechInfo[])o);
		}

		public static ConfFactionResearchPreTechInfo[] Read(BinaryReader o)
		{
			// A null array is one false byte with no count after it, so the next value in the
			// stream begins right after that byte.
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfFactionResearchPreTechInfo[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionResearchPreTechInfoSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionResearchPreTechInfo[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionResearchPreTechInfoSerializer.Write(o, d[i]);
		}
	}
}
