/*
 * Uses the same layout for ConfFactionFacilityUpgradeRequirement arrays: a presence byte, an Int32
 * count, then elements in index order. Write and LuaWrite differ only in which element method they
 * call.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionFacilityUpgradeRequirementSerializer : IConfigSerializer
	{
		/// <summary>
		/// LuaWrite is static and not part of IConfigSerializer, so it is reachable only by calling
		/// it directly on this class.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfFactionFacilityUpgradeRequirement[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionFacilityUpgradeRequirementSerializer.LuaWrite(o, d[i]);
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionFacilityUpgradeRequirement[])o);
		}

		public static ConfFactionFacilityUpgradeRequirement[] Read(BinaryReader o)
		{
			// A false flag returns null before any count is read. This matches Write, which stops
			// after the flag for a null array.
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfFactionFacilityUpgradeRequirement[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionFacilityUpgradeRequirementSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionFacilityUpgradeRequirement[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionFacilityUpgradeRequirementSerializer.Write(o, d[i]);
		}
	}
}
