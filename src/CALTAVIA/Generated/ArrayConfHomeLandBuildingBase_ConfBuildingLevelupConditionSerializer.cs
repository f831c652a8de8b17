/*
 * Turns arrays of ConfHomeLandBuildingBase.ConfBuildingLevelupCondition into bytes and back,
 * delegating each element to ConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer and
 * wrapping the sequence in a presence flag and an Int32 count. LuaWrite writes the same wrapper as
 * Write but calls the element's LuaWrite.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[] array)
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
                ConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[])null);
            }
            
            ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[] @array = null;
            // If the stream ends before the count or any element is complete, BinaryReader throws
            // EndOfStreamException and no partial array is returned.
            int len = o.ReadInt32();
            @array = new ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHomeLandBuildingBase.ConfBuildingLevelupCondition[] array)
        {
            // The flag comes first so Read can tell a missing array from an empty one before
            // reading any count.
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // An empty array writes true followed by 0, five bytes in all, and makes no element
            // calls.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandBuildingBase_ConfBuildingLevelupConditionSerializer.Write(o, array[i]);
            }
        }
    }
}
