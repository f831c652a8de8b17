/*
 * Writes an int-keyed ObjectDictionary for the Lua side: one presence flag, and when non-null an
 * Int32 count, then each Int32 key followed by its value through the element serializer's
 * LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneJoyCardPointAwardSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardPointAward> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneJoyCardPointAwardSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
