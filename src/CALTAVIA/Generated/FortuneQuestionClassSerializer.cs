/*
 * Writes a fortune-question class entry in Lua layout: a presence byte, then classification and
 * count in that order.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using FortuneQuestionClass = FortuneQuestionClass;
    
    
    public class FortuneQuestionClassSerializer {
        
        public static void LuaWrite(BinaryWriter o, FortuneQuestionClass d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.classification);
            o.Write(d.count);
        }
    }
}
