/*
 * Converts a List of ConfRobotTowerGrowUpData to and from a binary stream. The layout is a
 * presence flag, then a 32-bit count, then each entry through ConfRobotTowerGrowUpDataSerializer.
 * A null list is one false flag, and an empty list is true followed by 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListConfRobotTowerGrowUpDataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<ConfRobotTowerGrowUpData>)o);
		}

		public static List<ConfRobotTowerGrowUpData> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<ConfRobotTowerGrowUpData>(n);
			// Each record is decoded by ConfRobotTowerGrowUpDataSerializer.Read, which advances
			// the stream to the next record.
			for (int i = 0; i < n; ++i) d.Add(ConfRobotTowerGrowUpDataSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<ConfRobotTowerGrowUpData> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) ConfRobotTowerGrowUpDataSerializer.Write(o, d[i]);
		}
	}
}
