/*
 * Writes a ConfCrossServerConst only through LuaWrite helpers: a presence byte, then
 * bossdungeonid, challenge_rewards, the two ints and whole_server_awards in that fixed order. No
 * reader is offered here.
 */
namespace CALTAVIA.Generated
{
  public class ConfCrossServerConstSerializer
  {
    public static void LuaWrite(System.IO.BinaryWriter o, ConfCrossServerConst d)
    {
      o.Write(d != null);
      if(d == null) return;
      BossDungeonIdSerializer.LuaWrite(o, d.bossdungeonid);
      ArrayConfBonusSerializer.LuaWrite(o, d.challenge_rewards);
      o.Write(d.challenge_times);
      o.Write(d.open_server_day);
      ArrayConfBonusSerializer.LuaWrite(o, d.whole_server_awards);
    }
  }
}
