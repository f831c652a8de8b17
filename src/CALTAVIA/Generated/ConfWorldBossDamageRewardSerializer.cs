/*
 * Writes a ConfWorldBossDamageReward for the Lua side: a presence flag, the bonuses array, then
 * damage, id and the max and min level bounds in that order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWorldBossDamageRewardSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWorldBossDamageReward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.damage);
            o.Write(d.id);
            o.Write(d.max_level);
            o.Write(d.min_level);
        }
    }
}
