/*
 * Reads and writes a ConfEnemyInvasionProbability array in binary: a bool that is true when the
 * array is non-null, an Int32 count, then each element through its own serializer. A null array
 * writes only false and reads back as null; an empty one writes true and 0.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ArrayConfEnemyInvasionProbabilitySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEnemyInvasionProbability[])o);
		}

		public static ConfEnemyInvasionProbability[] Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new ConfEnemyInvasionProbability[n];
			for (int i = 0; i < n; ++i) d[i] = ConfEnemyInvasionProbabilitySerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfEnemyInvasionProbability[] d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Length);
			for (int i = 0; i < d.Length; ++i) ConfEnemyInvasionProbabilitySerializer.Write(o, d[i]);
		}
	}
}
