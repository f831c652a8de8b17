/*
 * Writes a fortune-question score entry in Lua layout: presence byte, bonus array, description
 * string, then score, using the LuaWrite methods of the nested types.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using FortuneQuestionScore = FortuneQuestionScore;
    
    
    public class FortuneQuestionScoreSerializer {
        
        public static void LuaWrite(BinaryWriter o, FortuneQuestionScore d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            StringSerializer.LuaWrite(o, d.description);
            o.Write(d.score);
        }
    }
}
