/*
 * Serializes ConfHomeLandDecorationValue as a presence flag, two integers, a boolean and an
 * attribute-pack array. Read inverts Write, and LuaWrite follows the same order.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandDecorationValueSerializer : IConfigSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandDecorationValue d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.decoration_value);
      o.Write(d.id);
      o.Write(d.showTips);
      ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.team_attrs);
    }
    public ConfigFieldInfo[] Fields {get {return null;}}
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfHomeLandDecorationValue)o); }
    public static ConfHomeLandDecorationValue Read(System.IO.BinaryReader o) {
      if (!o.ReadBoolean()) return null;
      ConfHomeLandDecorationValue a = new ConfHomeLandDecorationValue();
      a.decoration_value = o.ReadInt32();
      a.id = o.ReadInt32();
      // showTips occupies one byte, written by Write(bool) and read back with ReadBoolean, unlike
      // the four-byte integers before it.
      a.showTips = o.ReadBoolean();
      // team_attrs comes last and is read by the array serializer from the remaining bytes of this
      // record.
      a.team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
      return a;
    }
    public static void Write(System.IO.BinaryWriter o, ConfHomeLandDecorationValue d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.decoration_value);
      o.Write(d.id);
      o.Write(d.showTips);
      ArrayConfCommonAttrSetPackSerializer.Write(o, d.team_attrs);
    }
  }
}
