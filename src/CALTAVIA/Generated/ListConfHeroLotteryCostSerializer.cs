/*
 * Converts a List of ConfHeroLotteryCost to and from a binary stream. The layout is a presence
 * flag, a 32-bit count, then each cost entry through ConfHeroLotteryCostSerializer in list order.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfHeroLotteryCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<ConfHeroLotteryCost>)o);
		}

		public static List<ConfHeroLotteryCost> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<ConfHeroLotteryCost>(n);
			for (int i = 0; i < n; ++i) d.Add(ConfHeroLotteryCostSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<ConfHeroLotteryCost> d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The count is written first, so Read can size the list and know when to stop reading
			// elements.
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfHeroLotteryCostSerializer.Write(o, d[i]);
		}
	}
}
