/*
 * Stores a ConfEquipmentRefine.RefineCost array as a presence bool, an Int32 count and each cost
 * in order through its element serializer. Read consumes fields in the same order Write emits
 * them. A null array writes false alone and reads back as null; an empty one writes true and 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipmentRefine_RefineCostSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentRefine.RefineCost[])o);
		}

		public static ConfEquipmentRefine.RefineCost[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipmentRefine.RefineCost[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipmentRefine_RefineCostSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipmentRefine.RefineCost[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipmentRefine_RefineCostSerializer.Write(o, d[i]);
		}
	}
}
