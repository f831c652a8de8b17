/*
 * Serializes an int-keyed ObjectDictionary of ConfFightPowerWeeklyRankingAward in two forms:
 * Write, which Read mirrors, and LuaWrite. LuaWrite shares the flag, count and key layout but
 * emits values through the element serializer's LuaWrite. The interface members route only through
 * Read and Write.
 */
using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	public class ObjectDictionary_Int32_ConfFightPowerWeeklyRankingAwardSerializer : IConfigSerializer {
		/// <summary>
		/// Example: a two-entry dictionary yields one true byte and Int32 2, then two 4-byte keys,
		/// each followed by that entry's LuaWrite bytes.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFightPowerWeeklyRankingAward> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFightPowerWeeklyRankingAwardSerializer.LuaWrite(o, d[key]);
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
			Write(writer, (ObjectDictionary<int, ConfFightPowerWeeklyRankingAward>)o);
		}
		public static ObjectDictionary<int, ConfFightPowerWeeklyRankingAward> Read(BinaryReader o) {
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFightPowerWeeklyRankingAward> dict = null;
			{
				int i = 0, count = o.ReadInt32();
				// The stored count also serves as the initial capacity, and keys are compared
				// through the shared Int32EqualityComparer instance.
				dict = new ObjectDictionary<int, ConfFightPowerWeeklyRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					ConfFightPowerWeeklyRankingAward value = ConfFightPowerWeeklyRankingAwardSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFightPowerWeeklyRankingAward> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFightPowerWeeklyRankingAwardSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
