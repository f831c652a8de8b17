/*
 * Converts a path-finding entry to and from a binary stream. The layout is a bool presence flag,
 * the name through StringSerializer, then templateId as a 4-byte int. Read mirrors Write, LuaWrite
 * writes the same sequence, and the interface members cast and forward.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandSceneConst_HomelandPathFindingSerializer:IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst.HomelandPathFinding d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            StringSerializer.LuaWrite(o, d.name);
            // templateId is written last; Read expects it right after the name with ReadInt32.
            o.Write(d.templateId);
        }
        /// <summary>
        /// No field metadata is provided; the getter returns null.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Passing null writes one false byte; passing another type throws
            // InvalidCastException.
            Write(writer, (ConfHomeLandSceneConst.HomelandPathFinding)o);
        }
        public static ConfHomeLandSceneConst.HomelandPathFinding Read(BinaryReader o)
        {
            // Returns null after reading only the flag when the writer was given null.
            if(!o.ReadBoolean())
                return null;
            ConfHomeLandSceneConst.HomelandPathFinding d = new ConfHomeLandSceneConst.HomelandPathFinding();
            d.name = StringSerializer.Read(o);
            // If fewer than four bytes remain, ReadInt32 throws EndOfStreamException.
            d.templateId = o.ReadInt32();

            return d;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst.HomelandPathFinding d)
        {
            o.Write(d != null);
            // Stopping here for null keeps the stream aligned with Read's early return.
            if (d == null)
                return;

            StringSerializer.Write(o, d.name);
            o.Write(d.templateId);
        }
    }
}
