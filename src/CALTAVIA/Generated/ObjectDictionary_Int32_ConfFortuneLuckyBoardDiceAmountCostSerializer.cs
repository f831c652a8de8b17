/*
 * Serializes an int-keyed ObjectDictionary for the Lua side: a boolean flag, then when non-null
 * the Int32 count and, per entry, the Int32 key followed by the element LuaWrite output for its
 * value.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneLuckyBoardDiceAmountCostSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuckyBoardDiceAmountCost> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneLuckyBoardDiceAmountCostSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
