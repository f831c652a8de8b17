/*
 * Serializes a ConfEquipmentStrengthen.StrengthenCost array: a bool that is true when the array
 * exists, its Int32 length, then each cost in index order through the element serializer. Null
 * writes only false and Read returns null for it. An empty array keeps its identity as zero-length
 * after a round trip.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipmentStrengthen_StrengthenCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStrengthen.StrengthenCost[])o);
		}

		public static ConfEquipmentStrengthen.StrengthenCost[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipmentStrengthen.StrengthenCost[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipmentStrengthen_StrengthenCostSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipmentStrengthen.StrengthenCost[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipmentStrengthen_StrengthenCostSerializer.Write(o, d[i]);
		}
	}
}
