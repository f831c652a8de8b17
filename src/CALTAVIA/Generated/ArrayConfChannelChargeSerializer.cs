/*
 * Converts ConfChannelCharge arrays to and from a binary stream as a presence flag, an Int32 count
 * and the elements, each written and read by ConfChannelChargeSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfChannelChargeSerializer : IConfigSerializer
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
            // A wrong runtime type makes this cast throw InvalidCastException; a null argument
            // becomes a lone false flag.
            Write(writer, (ConfChannelCharge[])o);
        }
    
        public static ConfChannelCharge[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfChannelCharge[] items = null;
            int count = o.ReadInt32();
            items = new ConfChannelCharge[count];
            // Elements fill slots 0 to count-1 in stream order.
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfChannelChargeSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfChannelCharge[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfChannelChargeSerializer.Write(o, d[i]);
            }
        }
    }
}
