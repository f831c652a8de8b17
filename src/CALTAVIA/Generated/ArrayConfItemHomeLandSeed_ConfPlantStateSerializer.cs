/*
 * Serializes arrays of ConfItemHomeLandSeed.ConfPlantState through a bool presence flag, an Int32
 * count and per-element calls to ConfItemHomeLandSeed_ConfPlantStateSerializer. Read consumes
 * exactly the bytes Write emits, while LuaWrite keeps Write's framing but calls the element's
 * LuaWrite instead.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemHomeLandSeed_ConfPlantStateSerializer : IConfigSerializer
    {
        /// <summary>
        /// Null writes only a false byte here as well, matching Write's layout.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemHomeLandSeed.ConfPlantState[] array)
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
                ConfItemHomeLandSeed_ConfPlantStateSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemHomeLandSeed.ConfPlantState[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemHomeLandSeed.ConfPlantState[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                // Returning at a false flag leaves the reader positioned at whatever follows the
                // null array.
                return ((ConfItemHomeLandSeed.ConfPlantState[])null);
            }
            
            ConfItemHomeLandSeed.ConfPlantState[] @array = null;
            // A zero count builds an empty array and reads nothing more for it.
            int len = o.ReadInt32();
            @array = new ConfItemHomeLandSeed.ConfPlantState[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemHomeLandSeed_ConfPlantStateSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemHomeLandSeed.ConfPlantState[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // The length goes out as a four-byte Int32, the width Read expects.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemHomeLandSeed_ConfPlantStateSerializer.Write(o, array[i]);
            }
        }
    }
}
