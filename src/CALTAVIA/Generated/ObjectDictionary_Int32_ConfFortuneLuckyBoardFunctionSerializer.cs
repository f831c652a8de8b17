/*
 * Emits an int-keyed ObjectDictionary for Lua: a presence byte, then for a non-null dictionary an
 * Int32 count and each Int32 key followed by the element serializer's LuaWrite of its value.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneLuckyBoardFunctionSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuckyBoardFunction> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneLuckyBoardFunctionSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
