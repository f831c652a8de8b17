/*
 * Stores and restores arrays of ConfItemEquipment.StarAttributeLiftInfo, wrapping per-element
 * calls to ConfItemEquipment_StarAttributeLiftInfoSerializer in a bool presence flag and an Int32
 * count. The IConfigSerializer members pass untyped values through to the typed static methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemEquipment_StarAttributeLiftInfoSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Only a StarAttributeLiftInfo array or null gets past this cast; anything else throws
            // InvalidCastException.
            Write(writer, (ConfItemEquipment.StarAttributeLiftInfo[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemEquipment.StarAttributeLiftInfo[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfItemEquipment.StarAttributeLiftInfo[])null);
            }
            
            ConfItemEquipment.StarAttributeLiftInfo[] @array = null;
            // A negative count from a damaged stream makes the allocation throw OverflowException
            // before any element is read.
            int len = o.ReadInt32();
            @array = new ConfItemEquipment.StarAttributeLiftInfo[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemEquipment_StarAttributeLiftInfoSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemEquipment.StarAttributeLiftInfo[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // Writes the element count that Read uses to size its array.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemEquipment_StarAttributeLiftInfoSerializer.Write(o, array[i]);
            }
        }
    }
}
