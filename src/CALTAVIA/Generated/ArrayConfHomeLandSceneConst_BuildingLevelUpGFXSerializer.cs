/*
 * Stores arrays of ConfHomeLandSceneConst.BuildingLevelUpGFX in a binary stream and rebuilds them,
 * leaving per-element encoding to ConfHomeLandSceneConst_BuildingLevelUpGFXSerializer. Every
 * output starts with a bool flag and, for a non-null array, an Int32 count; Read relies on Write
 * having used exactly that order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandSceneConst_BuildingLevelUpGFXSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst.BuildingLevelUpGFX[] array)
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
                ConfHomeLandSceneConst_BuildingLevelUpGFXSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // The object must be a BuildingLevelUpGFX array or null, otherwise the cast throws
            // InvalidCastException.
            Write(writer, (ConfHomeLandSceneConst.BuildingLevelUpGFX[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfHomeLandSceneConst.BuildingLevelUpGFX[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfHomeLandSceneConst.BuildingLevelUpGFX[])null);
            }
            
            ConfHomeLandSceneConst.BuildingLevelUpGFX[] @array = null;
            int len = o.ReadInt32();
            @array = new ConfHomeLandSceneConst.BuildingLevelUpGFX[len];
            // Each element read advances the shared reader, so elements must be decoded strictly
            // one after another in the order written.
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHomeLandSceneConst_BuildingLevelUpGFXSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst.BuildingLevelUpGFX[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // Writing two elements gives the flag byte, the count 2 as four bytes, then element 0
            // and element 1.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandSceneConst_BuildingLevelUpGFXSerializer.Write(o, array[i]);
            }
        }
    }
}
