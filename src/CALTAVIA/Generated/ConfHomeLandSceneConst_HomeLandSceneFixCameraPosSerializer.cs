/*
 * Converts a fixed camera placement, a position vector and a rotation vector, to and from a binary
 * stream. Each record starts with a bool presence flag, and Read takes the two vectors in the same
 * order that Write and LuaWrite put them in. The scene constants serializer uses it for both
 * single fields and array elements.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandSceneConst_HomeLandSceneFixCameraPosSerializer:IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst.HomeLandSceneFixCameraPos d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            FFVector3Serializer.LuaWrite(o, d.position);
            // Rotation always comes after position. Swapping these two lines without changing Read
            // would swap the vectors on load.
            FFVector3Serializer.LuaWrite(o, d.rotation);
        }
        /// <summary>
        /// Returns null; this type exposes no field metadata.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument becomes a single false flag. A value of another type throws
            // InvalidCastException at this cast.
            Write(writer, (ConfHomeLandSceneConst.HomeLandSceneFixCameraPos)o);
        }
        public static ConfHomeLandSceneConst.HomeLandSceneFixCameraPos Read(BinaryReader o)
        {
            // For a false flag no vectors follow, so the method returns null at once.
            if(!o.ReadBoolean())
                return null;
            ConfHomeLandSceneConst.HomeLandSceneFixCameraPos d = new ConfHomeLandSceneConst.HomeLandSceneFixCameraPos();
            d.position = FFVector3Serializer.Read(o);
            // A stream cut off inside either vector makes the reader throw, so no record with only
            // a position is returned.
            d.rotation = FFVector3Serializer.Read(o);

            return d;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst.HomeLandSceneFixCameraPos d)
        {
            o.Write(d != null);
            // Null records stop after the flag so that Read's early return lines up.
            if (d == null)
                return;

            FFVector3Serializer.Write(o, d.position);
            FFVector3Serializer.Write(o, d.rotation);
        }
    }
}
