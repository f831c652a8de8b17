/*
 * Serializes an int-keyed ObjectDictionary of ConfCardBonus as a presence flag, an Int32 entry
 * count and key/value pairs, with each value going through ConfCardBonusSerializer. Read undoes
 * exactly what the static Write produces, and the interface members only adapt between object and
 * the typed dictionary.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfCardBonusSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfCardBonus>)o);
		}

		public static ObjectDictionary<int, ConfCardBonus> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int count = o.ReadInt32();
			// The dictionary is presized to the stored count and uses the shared Int32 comparer
			// singleton.
			var d = new ObjectDictionary<int, ConfCardBonus>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				d.Add(key, ConfCardBonusSerializer.Read(o));
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfCardBonus> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfCardBonusSerializer.Write(o, d[key]);
			}
		}
	}
}
