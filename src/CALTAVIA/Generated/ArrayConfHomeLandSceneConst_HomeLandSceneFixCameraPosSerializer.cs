/*
 * Encodes and decodes arrays of ConfHomeLandSceneConst.HomeLandSceneFixCameraPos, passing each
 * element to ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer. The stream layout is a
 * presence bool, an Int32 length, then the elements back to back with no terminator, so the reader
 * depends on the count to know where the array ends.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer : IConfigSerializer
    {
        /// <summary>
        /// Mirrors Write's framing and changes only the element call, so a Lua-bound stream carries
        /// the same flag and count layout.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[] array)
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
                ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                return ((ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[])null);
            }
            
            ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[] @array = null;
            // The array is sized from the stored count before any element is read, so the count
            // must match the number of elements written.
            int len = o.ReadInt32();
            @array = new ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst.HomeLandSceneFixCameraPos[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                // Returning right after the false flag keeps a null array to one byte.
                return;
            }
            
            int len = array.Length;
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer.Write(o, array[i]);
            }
        }
    }
}
