/*
 * Writes an int-keyed dictionary as a presence flag, a 32-bit count, then each key followed by its
 * value from the value serializer's LuaWrite; the class has only this write path.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTencentVIPGiftSerializer
        {

            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTencentVIPGift> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTencentVIPGiftSerializer.LuaWrite(o, d[key]);
                }
            }

        } 
}
