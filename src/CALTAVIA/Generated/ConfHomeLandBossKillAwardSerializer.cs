/*
 * Writes ConfHomeLandBossKillAward for Lua as a presence flag and boss_min_level, then
 * other_bonuses before owner_bonuses.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBossKillAwardSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBossKillAward d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.boss_min_level);
      ArrayConfBonusSerializer.LuaWrite(o, d.other_bonuses);
      ArrayConfBonusSerializer.LuaWrite(o, d.owner_bonuses);
    }
  }
}
