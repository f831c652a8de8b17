/*
 * Reads and writes ConfExploreAttackAward.ConfAttackAward arrays: a bool flag for non-null, an
 * Int32 count, then each award in order through its element serializer. The interface Write casts
 * the object to this array type. A null array writes only false and reads back as null; an empty
 * one writes true and 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfExploreAttackAward_ConfAttackAwardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreAttackAward.ConfAttackAward[])o);
		}

		public static ConfExploreAttackAward.ConfAttackAward[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfExploreAttackAward.ConfAttackAward[n];
			for (int i = 0; i < n; ++i) d[i] = ConfExploreAttackAward_ConfAttackAwardSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfExploreAttackAward.ConfAttackAward[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfExploreAttackAward_ConfAttackAwardSerializer.Write(o, d[i]);
		}
	}
}
