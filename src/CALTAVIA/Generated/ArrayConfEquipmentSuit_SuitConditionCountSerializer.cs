/*
 * Binary form of a ConfEquipmentSuit.SuitConditionCount array: a presence bool, an Int32 count,
 * then each element through ConfEquipmentSuit_SuitConditionCountSerializer. Read follows the same
 * order Write uses. A null array writes false alone and comes back null; an empty array writes
 * true then 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEquipmentSuit_SuitConditionCountSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentSuit.SuitConditionCount[])o);
		}

		public static ConfEquipmentSuit.SuitConditionCount[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEquipmentSuit.SuitConditionCount[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEquipmentSuit_SuitConditionCountSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEquipmentSuit.SuitConditionCount[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEquipmentSuit_SuitConditionCountSerializer.Write(o, d[i]);
		}
	}
}
