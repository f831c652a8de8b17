/*
 * Stores ConfAttribute arrays in a binary stream as a presence flag, an Int32 count and then the
 * elements in index order, each handled by ConfAttributeSerializer. Read must consume exactly what
 * Write produced, in the same order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfAttributeSerializer : IConfigSerializer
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
            Write(writer, (ConfAttribute[])o);
        }
    
        public static ConfAttribute[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfAttribute[] items = null;
            int count = o.ReadInt32();
            items = new ConfAttribute[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfAttributeSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfAttribute[] d)
        {
            // A null array costs one byte. An empty one writes true and 0, five bytes, and reads
            // back as empty rather than null.
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfAttributeSerializer.Write(o, d[i]);
            }
        }
    }
}
