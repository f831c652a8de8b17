/*
 * Serializes TroopElementCondition as a presence flag, the and_opreation boolean, attribute_factor
 * as a double, and the pairs array through ArrayElementConditionPairSerializer. Read mirrors Write
 * step for step, and the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class TroopElementConditionSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (TroopElementCondition)o);
		}
		public static TroopElementCondition Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			TroopElementCondition d = new TroopElementCondition();
			d.and_opreation = o.ReadBoolean ();
			// ReadDouble takes eight bytes, so a present record begins with 1 + 1 + 8 = 10 bytes
			// before the pairs.
			d.attribute_factor = o.ReadDouble ();
			d.pairs = ArrayElementConditionPairSerializer.Read (o);
			return d;
		}
		public static void Write (BinaryWriter o, TroopElementCondition d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.and_opreation);
			o.Write (d.attribute_factor);
			ArrayElementConditionPairSerializer.Write (o, d.pairs);
		}
	}
}
