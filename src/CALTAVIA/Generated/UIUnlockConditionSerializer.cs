/*
 * Serializes UIUnlockCondition, two Int32 ids, dungeon_id then tutorial_id, behind a presence
 * flag. The interface members forward to the static pair.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class UIUnlockConditionSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (UIUnlockCondition)o);
		}
		public static UIUnlockCondition Read (BinaryReader o) {
			// A present record reads 1 + 4 + 4 = 9 bytes, and a null one reads just the single
			// flag byte.
			if (!o.ReadBoolean ()) return null;
			UIUnlockCondition d = new UIUnlockCondition();
			d.dungeon_id = o.ReadInt32 ();
			d.tutorial_id = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, UIUnlockCondition d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.dungeon_id);
			o.Write (d.tutorial_id);
		}
	}
}
