/*
 * Moves ConfCleanoutCondition arrays through a binary stream as a presence bool, an Int32 count,
 * then the elements via ConfCleanoutConditionSerializer. The interface methods box or cast around
 * the static Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfCleanoutConditionSerializer : IConfigSerializer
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
            // The cast throws InvalidCastException for any other type, and a null object is
            // written as an absent array.
            Write(writer, (ConfCleanoutCondition[])o);
        }
    
        public static ConfCleanoutCondition[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfCleanoutCondition[] items = null;
            int count = o.ReadInt32();
            items = new ConfCleanoutCondition[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfCleanoutConditionSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfCleanoutCondition[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfCleanoutConditionSerializer.Write(o, d[i]);
            }
        }
    }
}
