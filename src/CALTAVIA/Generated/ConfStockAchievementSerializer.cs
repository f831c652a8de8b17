/*
 * Writes a stock achievement for LuaWrite output only. It has no Read and does not implement
 * IConfigSerializer, so nothing here turns these bytes back into an object.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockAchievementSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockAchievement d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.achievement_type);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.text);
            o.Write(d.value);
        }
    }
}
