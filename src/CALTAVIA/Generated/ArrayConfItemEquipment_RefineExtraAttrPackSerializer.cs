/*
 * Serializes arrays of ConfItemEquipment.RefineExtraAttrPack: Write emits a presence flag, the
 * Int32 length and each element via ConfItemEquipment_RefineExtraAttrPackSerializer, and Read
 * reverses those steps in the same order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemEquipment_RefineExtraAttrPackSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemEquipment.RefineExtraAttrPack[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemEquipment.RefineExtraAttrPack[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                // A false flag ends the read at once; no count follows a null array in the stream.
                return ((ConfItemEquipment.RefineExtraAttrPack[])null);
            }
            
            ConfItemEquipment.RefineExtraAttrPack[] @array = null;
            // A length of 0 gives an empty array, which stays distinct from the null result above.
            int len = o.ReadInt32();
            @array = new ConfItemEquipment.RefineExtraAttrPack[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemEquipment_RefineExtraAttrPackSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemEquipment.RefineExtraAttrPack[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // Three elements serialize as true, then 3 as four bytes, then the three element
            // encodings.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemEquipment_RefineExtraAttrPackSerializer.Write(o, array[i]);
            }
        }
    }
}
