/*
 * Writes an int-keyed ObjectDictionary for Lua as a boolean flag, and when present an Int32 count
 * followed by each Int32 key and its value from the element LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneServerOpenBoxSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneServerOpenBox> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneServerOpenBoxSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
