/*
 * Writes ConfHomeLandFarmConst for Lua as a presence flag followed by four values:
 * help_friend_count, mainbuilding_levelup_anim, rand_event_interval and steal_friend_count, in
 * that order.
 */
namespace CALTAVIA.Generated {
  public class ConfHomeLandFarmConstSerializer {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfHomeLandFarmConst d) {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.help_friend_count);
      o.Write(d.mainbuilding_levelup_anim);
      o.Write(d.rand_event_interval);
      o.Write(d.steal_friend_count);
    }
  }
}
