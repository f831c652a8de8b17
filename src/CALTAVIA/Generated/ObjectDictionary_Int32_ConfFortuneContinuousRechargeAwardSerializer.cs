/*
 * Handles an int-keyed ObjectDictionary of ConfFortuneContinuousRechargeAward. Read and Write form
 * a matched pair that is also reached through IConfigSerializer. LuaWrite reuses the flag, count
 * and key layout but hands values to the element serializer's LuaWrite.
 */
using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	public class ObjectDictionary_Int32_ConfFortuneContinuousRechargeAwardSerializer : IConfigSerializer {
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneContinuousRechargeAward> d) {
			o.Write(d != null);
			// A null dictionary is written as one false byte and nothing more.
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneContinuousRechargeAwardSerializer.LuaWrite(o, d[key]);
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
			// The cast throws InvalidCastException for an object of another type, while null
			// passes through to the null branch of Write.
			Write(writer, (ObjectDictionary<int, ConfFortuneContinuousRechargeAward>)o);
		}
		public static ObjectDictionary<int, ConfFortuneContinuousRechargeAward> Read(BinaryReader o) {
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFortuneContinuousRechargeAward> dict = null;
			{
				int i = 0, count = o.ReadInt32();
				// Space is preallocated for count entries; with a count of 3, the loop reads three
				// key-value pairs before returning.
				dict = new ObjectDictionary<int, ConfFortuneContinuousRechargeAward>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					ConfFortuneContinuousRechargeAward value = ConfFortuneContinuousRechargeAwardSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneContinuousRechargeAward> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFortuneContinuousRechargeAwardSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
