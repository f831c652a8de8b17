/*
 * Handles ConfFactionFacilityUpgradeLevelRequirement arrays with the flag, count and per-element
 * layout. LuaWrite emits the same prefix but hands each element to the element serializer's
 * LuaWrite. Read pairs with Write only; nothing here reads LuaWrite output back.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionFacilityUpgradeLevelRequirementSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfFactionFacilityUpgradeLevelRequirement[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionFacilityUpgradeLevelRequirementSerializer.LuaWrite(o, d[i]);
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionFacilityUpgradeLevelRequirement[])o);
		}

		public static ConfFactionFacilityUpgradeLevelRequirement[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			// Example: a two-element array is read as true, 2, then two element records back to
			// back. Each element read must therefore consume exactly what its write produced.
			var d = new ConfFactionFacilityUpgradeLevelRequirement[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionFacilityUpgradeLevelRequirementSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionFacilityUpgradeLevelRequirement[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionFacilityUpgradeLevelRequirementSerializer.Write(o, d[i]);
		}
	}
}
