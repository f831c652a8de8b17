/*
 * Serializes arrays of ConfCaptainGradeLevelUpAttribute.CaptainAttribute. Write emits a non-null
 * flag, the Int32 length and then each element via
 * ConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer, and Read consumes the same sequence
 * in the same order. The interface members box the result or cast the argument around these static
 * methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer : IConfigSerializer
    {
        /// <summary>
        /// The null result means no field metadata is given for the array type.
        /// </summary>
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
            Write(writer, (ConfCaptainGradeLevelUpAttribute.CaptainAttribute[])o);
        }
    
        public static ConfCaptainGradeLevelUpAttribute.CaptainAttribute[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfCaptainGradeLevelUpAttribute.CaptainAttribute[] items = null;
            int count = o.ReadInt32();
            // The array is sized from the stream before any element is read, so a negative count
            // throws here.
            items = new ConfCaptainGradeLevelUpAttribute.CaptainAttribute[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfCaptainGradeLevelUpAttribute.CaptainAttribute[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer.Write(o, d[i]);
            }
        }
    }
}
