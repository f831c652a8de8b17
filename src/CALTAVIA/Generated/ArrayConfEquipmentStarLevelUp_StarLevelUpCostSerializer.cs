/*
 * Binary round trip for ConfEquipmentStarLevelUp.StarLevelUpCost arrays: first a bool that is
 * false for null, then, only for a non-null array, an Int32 count followed by each element through
 * its own serializer. Read allocates exactly that count, so an empty array reads back as a
 * zero-length array rather than null.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipmentStarLevelUp_StarLevelUpCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStarLevelUp.StarLevelUpCost[])o);
		}

		public static ConfEquipmentStarLevelUp.StarLevelUpCost[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipmentStarLevelUp.StarLevelUpCost[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipmentStarLevelUp_StarLevelUpCostSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipmentStarLevelUp.StarLevelUpCost[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipmentStarLevelUp_StarLevelUpCostSerializer.Write(o, d[i]);
		}
	}
}
