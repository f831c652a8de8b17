/*
 * Writes ConfHomeLandFarmRandEvent for Lua: a presence flag, then fourteen fields mixing strings,
 * numbers and two nested event results.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandFarmRandEventSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandFarmRandEvent d) {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.LuaWrite(o, d.bundle);
      StringSerializer.LuaWrite(o, d.desc);
      o.Write(d.dispose_bonus_rate);
      o.Write(d.duration);
      StringSerializer.LuaWrite(o, d.friendhandleddesc);
      o.Write(d.id);
      StringSerializer.LuaWrite(o, d.name);
      o.Write(d.random_drop_id);
      StringSerializer.LuaWrite(o, d.selfhandleddesc);
      StringSerializer.LuaWrite(o, d.sprite);
      // treated_result and untreated_result share one result writer, and each adds its own
      // presence flag, so either can be null independently of the other.
      ConfHomeLandFarmRandEvent_ConfEventResultSerializer.LuaWrite(o, d.treated_result);
      StringSerializer.LuaWrite(o, d.ui_desc);
      StringSerializer.LuaWrite(o, d.unhandleddesc);
      ConfHomeLandFarmRandEvent_ConfEventResultSerializer.LuaWrite(o, d.untreated_result);
    }
  }
}
