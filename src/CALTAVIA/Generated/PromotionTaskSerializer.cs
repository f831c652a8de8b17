/*
 * Writes a PromotionTask, as a presence byte then conditionType as an int32, key and value, with
 * no matching Read in this class.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class PromotionTaskSerializer
    {
        public static void LuaWrite(BinaryWriter o, PromotionTask d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            o.Write((int)d.conditionType);
            o.Write(d.key);
            o.Write(d.value);
        }
    }
}
