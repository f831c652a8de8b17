/*
 * Reads and writes arrays of ConfItemMagic.Attribute as a presence flag, an Int32 count and the
 * elements in order, each handled by ConfItemMagic_AttributeSerializer.
 */
namespace CALTAVIA.Generated
{
    using System;
    using System.IO;

    public class ArrayConfItemMagic_AttributeSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemMagic.Attribute[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                // No field list is described for array types, so this returns null.
                return null;
            }
        }
        public static ConfItemMagic.Attribute[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfItemMagic.Attribute[])null);
            }
            
            ConfItemMagic.Attribute[] @array = null;
            // A zero count gives an empty array rather than null, so the two cases come back from
            // a round trip separately.
            int len = o.ReadInt32();
            @array = new ConfItemMagic.Attribute[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemMagic_AttributeSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemMagic.Attribute[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // Writing two attributes produces one true byte, the value 2 in four bytes, then both
            // element encodings.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemMagic_AttributeSerializer.Write(o, array[i]);
            }
        }
    }
}
