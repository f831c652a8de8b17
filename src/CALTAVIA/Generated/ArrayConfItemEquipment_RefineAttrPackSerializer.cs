/*
 * Converts ConfItemEquipment.RefineAttrPack arrays to a binary form and back, with
 * ConfItemEquipment_RefineAttrPackSerializer handling each element and this class adding only the
 * null flag and the element count around them.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemEquipment_RefineAttrPackSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Casting a null object yields a null array, which Write records as a single false
            // byte.
            Write(writer, (ConfItemEquipment.RefineAttrPack[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemEquipment.RefineAttrPack[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfItemEquipment.RefineAttrPack[])null);
            }
            
            ConfItemEquipment.RefineAttrPack[] @array = null;
            // Reading the count as Int32 matches the four-byte value Write emits from
            // array.Length.
            int len = o.ReadInt32();
            @array = new ConfItemEquipment.RefineAttrPack[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemEquipment_RefineAttrPackSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemEquipment.RefineAttrPack[] array)
        {
            // The flag is written even for non-null arrays, so Read always finds it first.
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemEquipment_RefineAttrPackSerializer.Write(o, array[i]);
            }
        }
    }
}
