/*
 * Reads and writes ConfChannelChargeItem arrays in a length-prefixed format, delegating each
 * element to ConfChannelChargeItemSerializer. The leading bool flag separates a null array from an
 * empty one, and the interface members wrap the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfChannelChargeItemSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfChannelChargeItem[])o);
        }
    
        public static ConfChannelChargeItem[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfChannelChargeItem[] items = null;
            int count = o.ReadInt32();
            items = new ConfChannelChargeItem[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfChannelChargeItemSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfChannelChargeItem[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            // Example: a four-element array writes true, then 4 as a four-byte Int32, then four
            // element records. Read allocates four slots from this value.
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfChannelChargeItemSerializer.Write(o, d[i]);
            }
        }
    }
}
