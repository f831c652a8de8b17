/*
 * Converts ConfTutorialMooglePerformance arrays to and from the binary config stream as a presence
 * flag, an Int32 length and each element via ConfTutorialMooglePerformanceSerializer. The static
 * methods carry the logic, while the interface members handle the object casts.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTutorialMooglePerformanceSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // No field list is published for this array type.
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTutorialMooglePerformance[])o);
        }

        public static ConfTutorialMooglePerformance[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTutorialMooglePerformance[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A zero count gives back an empty array, keeping null and empty distinct.
            ret = new ConfTutorialMooglePerformance[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTutorialMooglePerformanceSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTutorialMooglePerformance[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Example: one entry writes true, 1, then its record.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTutorialMooglePerformanceSerializer.Write(o, d[i]);
            }
        }
    }

}
