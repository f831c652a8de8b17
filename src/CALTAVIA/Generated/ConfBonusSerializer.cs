/*
 * Serializes ConfBonus, with LuaWrite and Write producing identical layouts: a presence flag, the
 * count, the id, the EGoodsType as an Int32, the highlight boolean, and up_float, which Read takes
 * as an Int32.
 */
using System.IO;
                
namespace CALTAVIA.Generated
{
	public class ConfBonusSerializer : IConfigSerializer { 
		public static void LuaWrite(BinaryWriter o,  ConfBonus  d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.bonus_count);
		o.Write(d.bonus_id);
		// bonus_type is stored by numeric value. Read casts it back to EGoodsType, so an unknown
		// number becomes an undefined enum value rather than an error.
		o.Write((int)d.bonus_type);
		o.Write(d.highlight);
		o.Write(d.up_float);
		}public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfBonus)o); }public static ConfBonus Read(BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		return new ConfBonus() {
		bonus_count = o.ReadInt32(),
		bonus_id = o.ReadInt32(),
		bonus_type = (EGoodsType)o.ReadInt32(),
		highlight = o.ReadBoolean(),
		up_float = o.ReadInt32()
		};
		}
		public static void Write(BinaryWriter o, ConfBonus d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.bonus_count);
		o.Write(d.bonus_id);
		o.Write((int)d.bonus_type);
		o.Write(d.highlight);
		o.Write(d.up_float);
		}
	}
}
