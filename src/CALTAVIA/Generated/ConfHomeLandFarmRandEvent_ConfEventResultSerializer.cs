/*
 * Writes a ConfEventResult for Lua as a presence flag, then the four bounds fix_max, fix_min,
 * percent_max and percent_min, and finally type as an int.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandFarmRandEvent_ConfEventResultSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandFarmRandEvent.ConfEventResult d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.fix_max);
      o.Write(d.fix_min);
      o.Write(d.percent_max);
      o.Write(d.percent_min);
      o.Write((int)d.type);
    }
  }
}
