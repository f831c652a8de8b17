/*
 * Writes ConfHomeLandDecorationConst for Lua as a presence flag and its single slot_count value.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandDecorationConstSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandDecorationConst d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.slot_count);
    }
  }
}
