/*
 * Writes ConfHomeLandBoss for Lua: a presence flag, five integer and string fields in fixed order,
 * then the restitutions bonus array.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBossSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBoss d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.boss_id);
      StringSerializer.LuaWrite(o, d.boss_name);
      o.Write(d.dungeon_id);
      o.Write(d.id);
      o.Write(d.model_id);
      ArrayConfBonusSerializer.LuaWrite(o, d.restitutions);
    }
  }
}
