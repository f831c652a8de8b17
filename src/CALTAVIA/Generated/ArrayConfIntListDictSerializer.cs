/*
 * Reads and writes arrays of ConfIntListDict by writing a bool presence flag and an Int32 count
 * and then passing each element to ConfIntListDictSerializer; Read consumes the same sequence
 * Write produces.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfIntListDictSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfIntListDict[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Array serializers here expose no field descriptions, so this is always null.
                return null;
            }
        }
        public static ConfIntListDict[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfIntListDict[])null);
            }
            
            ConfIntListDict[] @array = null;
            // With a count of 4, Read calls the element reader four times and fills slots 0 to 3
            // in order.
            int len = o.ReadInt32();
            @array = new ConfIntListDict[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfIntListDictSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfIntListDict[] array)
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
                ConfIntListDictSerializer.Write(o, array[i]);
            }
        }
    }
}
