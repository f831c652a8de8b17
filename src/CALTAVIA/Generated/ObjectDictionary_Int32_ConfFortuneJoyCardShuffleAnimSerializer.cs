/*
 * Emits an int-keyed ObjectDictionary for Lua: a presence byte, then for a non-null dictionary an
 * Int32 count and every Int32 key followed by its value from the element LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneJoyCardShuffleAnimSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardShuffleAnim> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneJoyCardShuffleAnimSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
