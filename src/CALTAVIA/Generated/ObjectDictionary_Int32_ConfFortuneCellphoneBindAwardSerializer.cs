/*
 * Reads and writes an int-keyed ObjectDictionary of ConfFortuneCellphoneBindAward. The explicit
 * IConfigSerializer members forward to the static methods, so untyped callers get the same layout.
 */
using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	public class ObjectDictionary_Int32_ConfFortuneCellphoneBindAwardSerializer : IConfigSerializer {
		public ConfigFieldInfo[]  Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ObjectDictionary<int, ConfFortuneCellphoneBindAward>)o);
		}
		public static ObjectDictionary<int, ConfFortuneCellphoneBindAward> Read(BinaryReader o) {
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFortuneCellphoneBindAward> dict = null;
			{
				// After the flag, Read expects an Int32 count and then that many pairs of Int32
				// key and value, matching what Write emits.
				int i = 0, count = o.ReadInt32();
				dict = new ObjectDictionary<int, ConfFortuneCellphoneBindAward>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					ConfFortuneCellphoneBindAward value = ConfFortuneCellphoneBindAwardSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneCellphoneBindAward> d) {
			o.Write(d != null);
			if (d == null) return;
			// The count is taken from the dictionary before iterating, and it must equal the
			// number of pairs written for Read to stay aligned.
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneCellphoneBindAwardSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
