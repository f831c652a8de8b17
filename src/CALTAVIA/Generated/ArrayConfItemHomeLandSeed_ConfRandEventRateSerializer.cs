/*
 * Moves arrays of ConfItemHomeLandSeed.ConfRandEventRate between memory and a binary stream. Each
 * form starts with a presence bool and, when the array exists, an Int32 count; elements follow one
 * by one through ConfItemHomeLandSeed_ConfRandEventRateSerializer, with Write and LuaWrite each
 * calling the element method of the same name.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemHomeLandSeed_ConfRandEventRateSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemHomeLandSeed.ConfRandEventRate[] array)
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
                ConfItemHomeLandSeed_ConfRandEventRateSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null object passes the cast and is stored as one false byte; a wrong type throws
            // InvalidCastException.
            Write(writer, (ConfItemHomeLandSeed.ConfRandEventRate[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemHomeLandSeed.ConfRandEventRate[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                // Once the flag is true the count and every element must follow; a stream that
                // ends early throws EndOfStreamException.
                return ((ConfItemHomeLandSeed.ConfRandEventRate[])null);
            }
            
            ConfItemHomeLandSeed.ConfRandEventRate[] @array = null;
            int len = o.ReadInt32();
            @array = new ConfItemHomeLandSeed.ConfRandEventRate[len];
            // For a count of 5, slots 0 to 4 are filled by five element reads in stream order.
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemHomeLandSeed_ConfRandEventRateSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemHomeLandSeed.ConfRandEventRate[] array)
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
                ConfItemHomeLandSeed_ConfRandEventRateSerializer.Write(o, array[i]);
            }
        }
    }
}
