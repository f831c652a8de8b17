/*
 * Serializes an int-keyed ObjectDictionary for Lua: a presence byte, and when present an Int32
 * count followed by every Int32 key and the value written by the element serializer's LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneSingleChargeReturnSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneSingleChargeReturn> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneSingleChargeReturnSerializer.LuaWrite(o, d[i]);
            }
        }
    }
}
