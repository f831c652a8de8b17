/*
 * Converts an int-keyed ObjectDictionary of ConfFightTutorial to and from a stream as one presence
 * byte, an Int32 count, then an Int32 key and a serialized value for each entry.
 */
using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	public class ObjectDictionary_Int32_ConfFightTutorialSerializer : IConfigSerializer {
		public ConfigFieldInfo[]  Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ObjectDictionary<int, ConfFightTutorial>)o);
		}
		public static ObjectDictionary<int, ConfFightTutorial> Read(BinaryReader o) {
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFightTutorial> dict = null;
			{
				// A count of zero yields an empty dictionary, which is distinct from the null
				// returned when the flag is false.
				int i = 0, count = o.ReadInt32();
				dict = new ObjectDictionary<int, ConfFightTutorial>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					ConfFightTutorial value = ConfFightTutorialSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFightTutorial> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				// Each value is looked up by its key during the walk over Keys, so it is written
				// directly after that key.
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFightTutorialSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
