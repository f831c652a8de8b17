/*
 * Reads and writes an int-keyed ObjectDictionary of ConfFightPowerToMonsterLevel and hands each
 * value to ConfFightPowerToMonsterLevelSerializer. Read consumes the fields in the same order
 * Write emits them.
 */
using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	public class ObjectDictionary_Int32_ConfFightPowerToMonsterLevelSerializer : IConfigSerializer {
		public ConfigFieldInfo[]  Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			// An object of another type makes the cast throw InvalidCastException, while null
			// passes through and is written as a single false byte.
			Write(writer, (ObjectDictionary<int, Metadata.ConfFightPowerToMonsterLevel>)o);
		}
		public static ObjectDictionary<int, Metadata.ConfFightPowerToMonsterLevel> Read(BinaryReader o) {
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, Metadata.ConfFightPowerToMonsterLevel> dict = null;
			{
				int i = 0, count = o.ReadInt32();
				dict = new ObjectDictionary<int, Metadata.ConfFightPowerToMonsterLevel>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					Metadata.ConfFightPowerToMonsterLevel value = ConfFightPowerToMonsterLevelSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, Metadata.ConfFightPowerToMonsterLevel> d) {
			o.Write(d != null);
			if (d == null) return;
			// The count is written before the pairs so the reader knows how many key-value pairs
			// to loop over.
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFightPowerToMonsterLevelSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
