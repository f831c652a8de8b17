/*
 * Converts a ConfRobotArena to and from binary: a presence flag, then rank as a 32-bit int, then
 * the robotIds int array through ArrayInt32Serializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotArenaSerializer : IConfigSerializer
    {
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

        /// <summary>
        /// The explicit cast throws InvalidCastException when given another type; a null object
        /// passes the cast and is written as a single false flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRobotArena)o);
        }

        public static ConfRobotArena Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRobotArena FACTORY = new ConfRobotArena();
            FACTORY.rank = o.ReadInt32();
            FACTORY.robotIds = ArrayInt32Serializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotArena d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.rank);
            ArrayInt32Serializer.Write(o, d.robotIds);
        }
    }
}
