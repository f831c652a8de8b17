/*
 * Writes an int-keyed ObjectDictionary of ConfLuckyBoardGridBonusChangeSituation as a presence
 * flag, an Int32 count and key and value pairs, with each value going through
 * ConfLuckyBoardGridBonusChangeSituationSerializer.LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfLuckyBoardGridBonusChangeSituationSerializer
    {
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfLuckyBoardGridBonusChangeSituation> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfLuckyBoardGridBonusChangeSituationSerializer.LuaWrite(o, d[__tmp_k]);
            }
        }
    }
}
