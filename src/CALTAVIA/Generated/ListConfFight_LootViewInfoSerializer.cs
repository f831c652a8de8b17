/*
 * Converts a List of the nested ConfFight.LootViewInfo type to and from a binary stream. The
 * layout is a presence flag, a 32-bit count, then each entry through
 * ConfFight_LootViewInfoSerializer in list order. A null list writes only a false flag.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfFight_LootViewInfoSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<Metadata.ConfFight.LootViewInfo>)o);
		}

		public static List<Metadata.ConfFight.LootViewInfo> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<Metadata.ConfFight.LootViewInfo>(n);
			// The elements are read in the order they were written, so their positions in the list
			// are kept.
			for (int i = 0; i < n; ++i) d.Add(ConfFight_LootViewInfoSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<Metadata.ConfFight.LootViewInfo> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfFight_LootViewInfoSerializer.Write(o, d[i]);
		}
	}
}
