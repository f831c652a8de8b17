/*
 * Writes an int-keyed ObjectDictionary for Lua as a presence flag, then for a non-null dictionary
 * an Int32 count and each Int32 key followed by its value via the element serializer's LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneLuHanFlowerTalkSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuHanFlowerTalk> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneLuHanFlowerTalkSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
