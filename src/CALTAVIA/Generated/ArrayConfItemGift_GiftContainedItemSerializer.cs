/*
 * Converts arrays of ConfItemGift.GiftContainedItem to and from bytes. Write and LuaWrite produce
 * the same framing, a presence flag then an Int32 count, and differ only in whether each element
 * goes through ConfItemGift_GiftContainedItemSerializer.Write or its LuaWrite; Read undoes the
 * Write form.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemGift_GiftContainedItemSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemGift.GiftContainedItem[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemGift_GiftContainedItemSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemGift.GiftContainedItem[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemGift.GiftContainedItem[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                // A null array stored by Write comes back as null here, not as an empty array.
                return ((ConfItemGift.GiftContainedItem[])null);
            }
            
            ConfItemGift.GiftContainedItem[] @array = null;
            // A stored count of 2 means two element reads follow right after these four bytes.
            int len = o.ReadInt32();
            @array = new ConfItemGift.GiftContainedItem[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemGift_GiftContainedItemSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemGift.GiftContainedItem[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                // Each element call writes into the same stream, so elements land back to back in
                // index order.
                ConfItemGift_GiftContainedItemSerializer.Write(o, array[i]);
            }
        }
    }
}
