/*
 * Reads and writes ConfEquipmentStrengthenResonance arrays in binary: a non-null flag, an Int32
 * length, then each element through ConfEquipmentStrengthenResonanceSerializer. Read mirrors Write
 * field for field. A null array is written as false alone and read back as null, and Fields
 * reports no field list.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipmentStrengthenResonanceSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentStrengthenResonance[])o);
		}

		public static ConfEquipmentStrengthenResonance[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipmentStrengthenResonance[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipmentStrengthenResonanceSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipmentStrengthenResonance[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipmentStrengthenResonanceSerializer.Write(o, d[i]);
		}
	}
}
