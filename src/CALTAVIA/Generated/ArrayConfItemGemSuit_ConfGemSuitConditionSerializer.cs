/*
 * Reads and writes arrays of ConfItemGemSuit.ConfGemSuitCondition, leaving element encoding to
 * ConfItemGemSuit_ConfGemSuitConditionSerializer and contributing only a leading presence flag and
 * an Int32 element count.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemGemSuit_ConfGemSuitConditionSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Any object other than a ConfGemSuitCondition array or null makes this cast throw
            // InvalidCastException.
            Write(writer, (ConfItemGemSuit.ConfGemSuitCondition[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemGemSuit.ConfGemSuitCondition[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfItemGemSuit.ConfGemSuitCondition[])null);
            }
            
            ConfItemGemSuit.ConfGemSuitCondition[] @array = null;
            // If the stream ends before the count is complete, BinaryReader throws
            // EndOfStreamException.
            int len = o.ReadInt32();
            @array = new ConfItemGemSuit.ConfGemSuitCondition[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemGemSuit_ConfGemSuitConditionSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemGemSuit.ConfGemSuitCondition[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // The count tells Read how many element reads follow, since the stream has no end
            // marker.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemGemSuit_ConfGemSuitConditionSerializer.Write(o, array[i]);
            }
        }
    }
}
