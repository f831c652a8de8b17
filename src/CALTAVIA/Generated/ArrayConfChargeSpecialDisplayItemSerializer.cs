/*
 * Reads and writes ConfChargeSpecialDisplayItem arrays as a bool marking presence, an Int32
 * length, then each element through ConfChargeSpecialDisplayItemSerializer in index order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfChargeSpecialDisplayItemSerializer : IConfigSerializer
    {
        /// <summary>
        /// Always returns null, so this wrapper exposes no field descriptions.
        /// </summary>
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
            Write(writer, (ConfChargeSpecialDisplayItem[])o);
        }
    
        public static ConfChargeSpecialDisplayItem[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfChargeSpecialDisplayItem[] items = null;
            int count = o.ReadInt32();
            // The array is sized from the stream count, so zero gives an empty array and a
            // negative value throws before any element is read.
            items = new ConfChargeSpecialDisplayItem[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfChargeSpecialDisplayItemSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfChargeSpecialDisplayItem[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfChargeSpecialDisplayItemSerializer.Write(o, d[i]);
            }
        }
    }
}
