using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	/// <summary>
	/// Serializes an int-keyed ObjectDictionary of ConfFortuneFeature. Read mirrors Write byte for
	/// byte, while LuaWrite writes the same flag, count and keys but produces values through
	/// ConfFortuneFeatureSerializer.LuaWrite.
	/// </summary>
	public class ObjectDictionary_Int32_ConfFortuneFeatureSerializer : IConfigSerializer {
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneFeature> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneFeatureSerializer.LuaWrite(o, d[key]);
				}
			}
		}
		/// <summary>
		/// The getter returns null, so no field descriptions are offered for the dictionary itself.
		/// </summary>
		public ConfigFieldInfo[]  Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ObjectDictionary<int, ConfFortuneFeature>)o);
		}
		public static ObjectDictionary<int, ConfFortuneFeature> Read(BinaryReader o) {
			// The leading bool separates null from present; a present but empty dictionary still
			// takes five bytes, the flag plus a zero count.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFortuneFeature> dict = null;
			{
				int i = 0, count = o.ReadInt32();
				dict = new ObjectDictionary<int, ConfFortuneFeature>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					// Each value read must end exactly where the next key begins.
					ConfFortuneFeature value = ConfFortuneFeatureSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneFeature> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneFeatureSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
