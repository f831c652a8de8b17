/*
 * Carries ConfHomeLandDecorationItem through LuaWrite, Write and Read, each starting with a
 * presence flag and covering twelve fields in one order. Read is the inverse of Write only.
 * LuaWrite follows the same order but delegates strings, arrays and the UI set to each helper's
 * LuaWrite.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandDecorationItemSerializer : IConfigSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandDecorationItem d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.decoration_value);
      StringSerializer.LuaWrite(o, d.desc1);
      ArrayConfCostSerializer.LuaWrite(o, d.forgecosts);
      StringSerializer.LuaWrite(o, d.icon_frame_path);
      StringSerializer.LuaWrite(o, d.icon_path);
      o.Write(d.id);
      o.Write(d.model_id);
      StringSerializer.LuaWrite(o, d.name);
      o.Write(d.quality);
      ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.team_attrs);
      o.Write((int)d.type);
      ConfRenderToUISetSerializer.LuaWrite(o, d.ui_bundle_set);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// Casting the object throws InvalidCastException for any other type; null is written as an
    /// absent record.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHomeLandDecorationItem)o); }
    public static ConfHomeLandDecorationItem Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHomeLandDecorationItem a = new ConfHomeLandDecorationItem();
      a.decoration_value = o.ReadInt32();
      a.desc1 = StringSerializer.Read(o);
      // Each nested serializer reads only its own bytes, so the order of these calls must mirror
      // Write exactly.
      a.forgecosts = ArrayConfCostSerializer.Read(o);
      a.icon_frame_path = StringSerializer.Read(o);
      a.icon_path = StringSerializer.Read(o);
      a.id = o.ReadInt32();
      a.model_id = o.ReadInt32();
      a.name = StringSerializer.Read(o);
      a.quality = o.ReadInt32();
      a.team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
      // The int is cast to DecorationType without checking that it names a defined member.
      a.type = (ConfHomeLandDecorationBase.DecorationType)o.ReadInt32();
      a.ui_bundle_set = ConfRenderToUISetSerializer.Read(o);
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHomeLandDecorationItem d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.decoration_value);
      StringSerializer.Write(o, d.desc1);
      ArrayConfCostSerializer.Write(o, d.forgecosts);
      StringSerializer.Write(o, d.icon_frame_path);
      StringSerializer.Write(o, d.icon_path);
      o.Write(d.id);
      o.Write(d.model_id);
      StringSerializer.Write(o, d.name);
      o.Write(d.quality);
      ArrayConfCommonAttrSetPackSerializer.Write(o, d.team_attrs);
      o.Write((int)d.type);
      // ui_bundle_set is the last field, so Read finishes once ConfRenderToUISetSerializer has
      // consumed its part.
      ConfRenderToUISetSerializer.Write(o, d.ui_bundle_set);
    }
  }
}
