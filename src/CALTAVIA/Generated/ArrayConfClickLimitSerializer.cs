/*
 * Reads and writes ConfClickLimit arrays with a presence flag and an Int32 count ahead of the
 * elements, each handled by ConfClickLimitSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfClickLimitSerializer : IConfigSerializer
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
            Write(writer, (ConfClickLimit[])o);
        }
    
        public static ConfClickLimit[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfClickLimit[] items = null;
            int count = o.ReadInt32();
            items = new ConfClickLimit[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfClickLimitSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfClickLimit[] d)
        {
            // Null writes one false byte and stops. An empty array writes true and 0, so Read
            // returns an empty array instead of null.
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfClickLimitSerializer.Write(o, d[i]);
            }
        }
    }
}
