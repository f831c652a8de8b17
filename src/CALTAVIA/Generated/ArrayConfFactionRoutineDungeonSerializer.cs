/*
 * Writes and reads ConfFactionRoutineDungeon arrays as a presence flag, a count and the elements,
 * each through ConfFactionRoutineDungeonSerializer.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfFactionRoutineDungeonSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfFactionRoutineDungeon[])o);
		}

		public static ConfFactionRoutineDungeon[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			// Read allocates exactly n slots before the loop, so the count must equal the number
			// of element records that follow it.
			var d = new ConfFactionRoutineDungeon[n];
			for (int i = 0; i < n; ++i) d[i] = ConfFactionRoutineDungeonSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfFactionRoutineDungeon[] d)
		{
			o.Write(d != null);
			// Returning right after the false flag keeps a null array to one byte, which Read maps
			// back to null.
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfFactionRoutineDungeonSerializer.Write(o, d[i]);
		}
	}
}
