/*
 * Has the same shape as the element-condition serializer, except that the array is hero_ids,
 * handled by ArrayInt32Serializer. The interface members forward to the static Read and Write.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TroopHeroConditionSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TroopHeroCondition)o);
		}
		public static TroopHeroCondition Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			TroopHeroCondition d = new TroopHeroCondition();
			d.and_opreation = o.ReadBoolean ();
			d.attribute_factor = o.ReadDouble ();
			// The array comes last, so any field added after it would have to be written and read
			// after this call in both methods.
			d.hero_ids = ArrayInt32Serializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, TroopHeroCondition d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.and_opreation);
			o.Write (d.attribute_factor);
			ArrayInt32Serializer.Write (o, d.hero_ids);
		}
	}
}
