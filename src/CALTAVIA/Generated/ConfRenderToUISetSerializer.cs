/*
 * Serializes a ConfRenderToUISet, which holds two vectors named pos and rot, to and from a binary
 * stream, and also writes it for a second output path. Every record starts with a presence flag,
 * followed by pos and then rot through FFVector3Serializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRenderToUISetSerializer : IConfigSerializer
    {
        /// <summary>
        /// Uses the same flag and field order as Write, but the vectors go through
        /// FFVector3Serializer.LuaWrite instead of Write.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfRenderToUISet d)
        {
            o.Write(d != null);
            if (d == null) return;
            FFVector3Serializer.LuaWrite(o, d.pos);
            FFVector3Serializer.LuaWrite(o, d.rot);
        }

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRenderToUISet)o);
        }

        public static ConfRenderToUISet Read(System.IO.BinaryReader o)
        {
            // A zero flag byte yields null and nothing more is consumed; otherwise pos and then
            // rot are read in the order Write emits them.
            if (!o.ReadBoolean()) return null;
            ConfRenderToUISet FACTORY = new ConfRenderToUISet();
            FACTORY.pos = FFVector3Serializer.Read(o);
            FACTORY.rot = FFVector3Serializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRenderToUISet d)
        {
            o.Write(d != null);
            if (d == null) return;
            FFVector3Serializer.Write(o, d.pos);
            FFVector3Serializer.Write(o, d.rot);
        }
    }
}
