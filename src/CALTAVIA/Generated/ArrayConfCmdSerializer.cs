/*
 * Serializes ConfCmd arrays as a bool for presence, an Int32 length and then each element through
 * ConfCmdSerializer, with Read consuming the same sequence.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfCmdSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null, so the array wrapper lists no fields.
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
            Write(writer, (ConfCmd[])o);
        }
    
        public static ConfCmd[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfCmd[] items = null;
            int count = o.ReadInt32();
            // A count of 0 gives an empty array, and a negative count throws OverflowException
            // here.
            items = new ConfCmd[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfCmdSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfCmd[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfCmdSerializer.Write(o, d[i]);
            }
        }
    }
}
