/*
 * Two Lua writers for boss challenge awards. The award writes boss_min_level and then passes its
 * damagebonuses array to the array serializer, whose elements are the DamageBonus type written by
 * the second class.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandBossChallengeAwardSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBossChallengeAward d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.boss_min_level);
      ArrayConfHomeLandBossChallengeAward_DamageBonusSerializer.LuaWrite(o, d.damagebonuses);
    }
  }
  public class ConfHomeLandBossChallengeAward_DamageBonusSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandBossChallengeAward.DamageBonus d) {
      o.Write(d != null);
      if (d == null) return;
      ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
      // min_ratio follows the bonuses array, so its bytes start wherever the array serializer
      // stops.
      o.Write(d.min_ratio);
    }
  }
}
