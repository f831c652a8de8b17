/*
 * Writes an int-keyed ObjectDictionary for Lua as a presence flag and, when present, an Int32
 * count followed by each Int32 key and the value produced by the element serializer's LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneJoyCardShuffleControlPointSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardShuffleControlPoint> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneJoyCardShuffleControlPointSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
