/*
 * Turns an int-keyed ObjectDictionary of ConfFightPowerSkillLevelParam into bytes and back. The
 * interface members only forward to the static Read and Write, so both paths share one layout.
 */
using System.IO;
using Metadata;
namespace CALTAVIA.Generated {
	public class ObjectDictionary_Int32_ConfFightPowerSkillLevelParamSerializer : IConfigSerializer {
		public ConfigFieldInfo[]  Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o) {
			Write(writer, (ObjectDictionary<int, ConfFightPowerSkillLevelParam>)o);
		}
		public static ObjectDictionary<int, ConfFightPowerSkillLevelParam> Read(BinaryReader o) {
			// A false leading byte encodes a null dictionary, which reads back as null and not as
			// an empty one.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfFightPowerSkillLevelParam> dict = null;
			{
				int i = 0, count = o.ReadInt32();
				dict = new ObjectDictionary<int, ConfFightPowerSkillLevelParam>(count, Singleton<Int32EqualityComparer>.Instance);
				for (; i < count; ++i) {
					int key = o.ReadInt32();
					// The value reader must consume exactly the bytes its Write produced, because
					// the next key is read straight after it.
					ConfFightPowerSkillLevelParam value = ConfFightPowerSkillLevelParamSerializer.Read(o);
					dict.Add(key, value);
				}
			}
			return dict;
		}
		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFightPowerSkillLevelParam> d) {
			o.Write(d != null);
			if (d == null) return;
			int count = d.Count;
			o.Write(count);
			{
				foreach(int key in d.Keys) {
					o.Write(key);
					ConfFightPowerSkillLevelParamSerializer.Write(o, d[key]);
				}
			}
		}
	}
}
