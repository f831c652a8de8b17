/*
 * Encodes arrays of ConfItemGemLevelUpCost as a presence bool, an Int32 count and the elements in
 * index order, each handled by ConfItemGemLevelUpCostSerializer, and decodes them in the same
 * order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfItemGemLevelUpCostSerializer : IConfigSerializer
    {
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemGemLevelUpCost[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfItemGemLevelUpCost[] Read(BinaryReader o)
        {
            // The presence flag comes first, so a false value means Write was given null.
            if (!o.ReadBoolean())
            {
                return ((ConfItemGemLevelUpCost[])null);
            }
            
            ConfItemGemLevelUpCost[] @array = null;
            int len = o.ReadInt32();
            @array = new ConfItemGemLevelUpCost[len];
            // Elements are read back in the order written, filling the array from index 0 upward.
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfItemGemLevelUpCostSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfItemGemLevelUpCost[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            // For an empty array only the flag and a zero count are written, five bytes in all.
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfItemGemLevelUpCostSerializer.Write(o, array[i]);
            }
        }
    }
    
}
