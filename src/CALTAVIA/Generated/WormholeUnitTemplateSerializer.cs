/*
 * Reads and writes WormholeUnitTemplate as a presence flag followed by thirteen fields in name
 * order. The GFX names, luaName and text are strings, the lift and disappear times are singles,
 * the template, id and state indices are Int32 values, and shapeType is an Int32 enum. Read and
 * Write share the order, and the interface members forward to them.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class WormholeUnitTemplateSerializer : IConfigSerializer {
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read (BinaryReader reader) {
			return Read(reader);
		}
		void IConfigSerializer.Write (BinaryWriter writer, object o) {
			Write(writer, (WormholeUnitTemplate)o);
		}
		public static WormholeUnitTemplate Read (BinaryReader o) {
			if (!o.ReadBoolean ()) return null;
			WormholeUnitTemplate d = new WormholeUnitTemplate();
			d.entryGFX = StringSerializer.Read (o);
			// The disappear time precedes the lift time for both GFX groups because of name order;
			// swapping them would silently exchange the two values.
			d.entryGFXDisappearTime = o.ReadSingle ();
			d.entryGFXLiftTime = o.ReadSingle ();
			d.gadgetTemplateID = o.ReadInt32 ();
			d.id = o.ReadInt32 ();
			d.luaName = StringSerializer.Read (o);
			d.normalStateIndex = o.ReadInt32 ();
			// Cast without a range check.
			d.shapeType = (AreaShapeType)o.ReadInt32 ();
			d.text = StringSerializer.Read (o);
			d.transportedGFX = StringSerializer.Read (o);
			d.transportedGFXDisappearTime = o.ReadSingle ();
			d.transportedGFXLiftTime = o.ReadSingle ();
			d.workingStateIndex = o.ReadInt32 ();
			return d;
		}
		public static void Write (BinaryWriter o, WormholeUnitTemplate d) {
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write (o, d.entryGFX);
			o.Write (d.entryGFXDisappearTime);
			o.Write (d.entryGFXLiftTime);
			o.Write (d.gadgetTemplateID);
			o.Write (d.id);
			StringSerializer.Write (o, d.luaName);
			o.Write (d.normalStateIndex);
			o.Write ((int)d.shapeType);
			StringSerializer.Write (o, d.text);
			StringSerializer.Write (o, d.transportedGFX);
			o.Write (d.transportedGFXDisappearTime);
			o.Write (d.transportedGFXLiftTime);
			o.Write (d.workingStateIndex);
		}
	}
}
