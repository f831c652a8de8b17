/*
 * Moves arrays of ConfHomeLandSceneConst.HomelandPathFinding between objects and a binary stream
 * using a flag, a count and per-element calls to
 * ConfHomeLandSceneConst_HomelandPathFindingSerializer. Write and Read are inverses; LuaWrite
 * repeats Write's framing around the element's LuaWrite encoding, and the interface members adapt
 * all this to untyped callers.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ArrayConfHomeLandSceneConst_HomelandPathFindingSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst.HomelandPathFinding[] array)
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
                ConfHomeLandSceneConst_HomelandPathFindingSerializer.LuaWrite(o, array[i]);
            }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHomeLandSceneConst.HomelandPathFinding[])o);
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        public static ConfHomeLandSceneConst.HomelandPathFinding[] Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
            {
                // Null is returned only when the flag is false; a true flag always leads to an
                // array, even one of length zero.
                return ((ConfHomeLandSceneConst.HomelandPathFinding[])null);
            }
            
            ConfHomeLandSceneConst.HomelandPathFinding[] @array = null;
            // A count of 0 skips the loop and returns an empty array.
            int len = o.ReadInt32();
            @array = new ConfHomeLandSceneConst.HomelandPathFinding[len];
            for (int i = 0; i < len; i++)
            {
                @array[i] = ConfHomeLandSceneConst_HomelandPathFindingSerializer.Read(o);
            }
            
            return @array;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst.HomelandPathFinding[] array)
        {
            o.Write(array != null);
            if (array == null)
            {
                return;
            }
            
            int len = array.Length;
            // The count written is the array's Length, so Read allocates exactly this many slots.
            o.Write(len);
            for (int i = 0; i < len; i++)
            {
                ConfHomeLandSceneConst_HomelandPathFindingSerializer.Write(o, array[i]);
            }
        }
    }
}
