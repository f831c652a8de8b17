/*
 * Binary form of a ConfEquipConst.AlchemyColor array: a presence bool, an Int32 length, then each
 * element in order through ConfEquipConst_AlchemyColorSerializer. Write must mirror Read's order
 * exactly. A null array is just false, and Read returns null for it.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipConst_AlchemyColorSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipConst.AlchemyColor[])o);
		}

		public static ConfEquipConst.AlchemyColor[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipConst.AlchemyColor[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipConst_AlchemyColorSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipConst.AlchemyColor[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipConst_AlchemyColorSerializer.Write(o, d[i]);
		}
	}
}
