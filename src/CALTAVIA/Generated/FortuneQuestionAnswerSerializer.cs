/*
 * Writes a fortune-question answer in Lua layout: presence byte, bonus array, dialog_id, then the
 * icon and text strings. The class offers only this LuaWrite.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using FortuneQuestionAnswer = FortuneQuestionAnswer;
    
    
    public class FortuneQuestionAnswerSerializer {
        
        public static void LuaWrite(BinaryWriter o, FortuneQuestionAnswer d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.dialog_id);
            StringSerializer.LuaWrite(o, d.icon);
            StringSerializer.LuaWrite(o, d.text);
        }
    }
}
