/*
 * Converts ConfTournamentCrossServerProtection arrays to and from bytes. Write puts a presence
 * flag, the length as Int32 and every element via ConfTournamentCrossServerProtectionSerializer;
 * Read consumes the same fields in the same order and rebuilds the array.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTournamentCrossServerProtectionSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Passing anything but a ConfTournamentCrossServerProtection[] or null throws
            // InvalidCastException.
            Write(writer, (ConfTournamentCrossServerProtection[])o);
        }

        public static ConfTournamentCrossServerProtection[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTournamentCrossServerProtection[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A negative count read from corrupt input makes this allocation throw
            // OverflowException.
            ret = new ConfTournamentCrossServerProtection[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTournamentCrossServerProtectionSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTournamentCrossServerProtection[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Example: an empty array writes true and then 0, five bytes in all.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTournamentCrossServerProtectionSerializer.Write(o, d[i]);
            }
        }
    }

}
