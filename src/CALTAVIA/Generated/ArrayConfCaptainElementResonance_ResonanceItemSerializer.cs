/*
 * Writes and reads ConfCaptainElementResonance.ResonanceItem arrays as a presence bool, an Int32
 * element count and the elements in index order, each through
 * ConfCaptainElementResonance_ResonanceItemSerializer. Callers holding only an IConfigSerializer
 * reach the same static code through the explicit interface methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfCaptainElementResonance_ResonanceItemSerializer : IConfigSerializer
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
            Write(writer, (ConfCaptainElementResonance.ResonanceItem[])o);
        }
    
        public static ConfCaptainElementResonance.ResonanceItem[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfCaptainElementResonance.ResonanceItem[] items = null;
            int count = o.ReadInt32();
            items = new ConfCaptainElementResonance.ResonanceItem[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfCaptainElementResonance_ResonanceItemSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfCaptainElementResonance.ResonanceItem[] d)
        {
            // For an empty array this emits true and then a 0 count, five bytes in total, so it
            // reads back as an empty array rather than null.
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfCaptainElementResonance_ResonanceItemSerializer.Write(o, d[i]);
            }
        }
    }
}
