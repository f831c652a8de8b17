/*
 * Reads and writes an ObjectDictionary from Int32 keys to ConfShopAwardFiveItems values in a
 * binary stream, and passes each value to ConfShopAwardFiveItemsSerializer. The layout is a
 * presence flag, an entry count, then key and value pairs, which Read takes back in the same
 * order. The explicit interface members only forward to the static methods.
 */
using System;
using CALTAVIA;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfShopAwardFiveItemsSerializer: IConfigSerializer
	{
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<System.Int32, CALTAVIA.ConfShopAwardFiveItems>)o);
        }

        public static ObjectDictionary<System.Int32, CALTAVIA.ConfShopAwardFiveItems> Read(System.IO.BinaryReader o)
        {
            var notNull = o.ReadBoolean();
            if (!notNull)
                return null;
            ObjectDictionary<System.Int32, CALTAVIA.ConfShopAwardFiveItems> d = null;
            var count = o.ReadInt32();
            // Example: true, 2, key 1, value, key 4, value rebuilds a two-entry dictionary. A
            // count of 0 gives an empty dictionary rather than null.
            d = new ObjectDictionary<System.Int32, CALTAVIA.ConfShopAwardFiveItems>((int)count, Singleton<Int32EqualityComparer>.Instance);
            for (var i = 0; i < count; i++)
            {
                var k = o.ReadInt32();
                var v = ConfShopAwardFiveItemsSerializer.Read(o);
                d.Add(k, v);
            }
            return d;

        }

        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, CALTAVIA.ConfShopAwardFiveItems> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var count = d.Count;
            o.Write(count);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                ConfShopAwardFiveItemsSerializer.Write(o, d[k]);
            }
        }
    }
}
