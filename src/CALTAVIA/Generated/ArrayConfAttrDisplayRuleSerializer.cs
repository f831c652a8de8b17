/*
 * Converts ConfAttrDisplayRule arrays to and from a binary stream. A bool marks whether the array
 * exists, an Int32 gives its length, and each element follows through
 * ConfAttrDisplayRuleSerializer. The interface members only cast or box around the static Read and
 * Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfAttrDisplayRuleSerializer : IConfigSerializer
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
            Write(writer, (ConfAttrDisplayRule[])o);
        }
    
        public static ConfAttrDisplayRule[] Read( BinaryReader o)
        {
            // A false flag means a null array was written, so nothing more is read for it.
            if(!o.ReadBoolean()) return null;
            ConfAttrDisplayRule[] items = null;
            int count = o.ReadInt32();
            items = new ConfAttrDisplayRule[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfAttrDisplayRuleSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfAttrDisplayRule[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfAttrDisplayRuleSerializer.Write(o, d[i]);
            }
        }
    }
}
