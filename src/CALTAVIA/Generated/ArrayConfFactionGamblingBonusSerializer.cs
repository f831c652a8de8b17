/*
 * Serializes ConfFactionGamblingBonus arrays through ConfFactionGamblingBonusSerializer, prefixed
 * by a presence flag and an Int32 length. A static LuaWrite keeps the prefix but routes elements
 * to the element LuaWrite.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionGamblingBonusSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfFactionGamblingBonus[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionGamblingBonusSerializer.LuaWrite(o, d[i]);
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionGamblingBonus[])o);
		}

		public static ConfFactionGamblingBonus[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfFactionGamblingBonus[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionGamblingBonusSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionGamblingBonus[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			// BinaryWriter stores the length as four little-endian bytes, so an array of 3
			// produces 01, then 03 00 00 00, then the three element records.
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionGamblingBonusSerializer.Write(o, d[i]);
		}
	}
}
