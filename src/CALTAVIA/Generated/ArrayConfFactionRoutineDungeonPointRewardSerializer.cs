/*
 * Serializes ConfFactionRoutineDungeonPointReward arrays as a presence flag, an Int32 length, then
 * the elements in order through ConfFactionRoutineDungeonPointRewardSerializer.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionRoutineDungeonPointRewardSerializer : IConfigSerializer
	{
		/// <summary>
		/// Fields returns null, so no per-field descriptions are offered for this array type.
		/// </summary>
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionRoutineDungeonPointReward[])o);
		}

		public static ConfFactionRoutineDungeonPointReward[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfFactionRoutineDungeonPointReward[n];
			// Elements are filled strictly in stream order. If the stream ends early, BinaryReader
			// throws EndOfStreamException partway through and no array is returned.
			for (int i = 0; i < n; ++i) d[i] = ConfFactionRoutineDungeonPointRewardSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionRoutineDungeonPointReward[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionRoutineDungeonPointRewardSerializer.Write(o, d[i]);
		}
	}
}
