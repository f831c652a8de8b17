/*
 * Serializes an int-keyed ObjectDictionary for Lua as a boolean flag, then an Int32 entry count
 * and each key paired with the element serializer's LuaWrite output; null writes the flag alone.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneJoyCardPreviewAwardSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardPreviewAward> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneJoyCardPreviewAwardSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
