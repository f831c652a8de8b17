using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	/// <summary>
	/// Converts an int-keyed ObjectDictionary of ConfFortuneJoyCardHardRankingAward to bytes
	/// through Write or LuaWrite, and back through Read. All three share the flag, count and key
	/// framing. Read decodes values with the element serializer's Read, the counterpart of its
	/// Write rather than its LuaWrite.
	/// </summary>
	public class ObjectDictionary_Int32_ConfFortuneJoyCardHardRankingAwardSerializer : IConfigSerializer {
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneJoyCardHardRankingAwardSerializer.LuaWrite(o, d[key]);
				}
			}
		}
		public ConfigFieldInfo[]  Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			// Casting an object of another type throws InvalidCastException, while null is written
			// as a lone false byte.
			Write(writer, (ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward>)o);
		}
		public static ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward> Read(BinaryReader o) {
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward> dict = null;
			{
				int i = 0, count = o.ReadInt32();
				// The capacity comes from the stored count, and key comparison comes from the
				// shared Int32EqualityComparer singleton.
				dict = new ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					ConfFortuneJoyCardHardRankingAward value = ConfFortuneJoyCardHardRankingAwardSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardHardRankingAward> d) {
			o.Write(d != null);
			if (d == null) return;
			// Example: a single entry keyed 7 produces a true byte, Int32 1 and Int32 7, followed
			// by the value's bytes.
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneJoyCardHardRankingAwardSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
