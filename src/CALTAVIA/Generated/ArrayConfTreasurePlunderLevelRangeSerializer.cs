/*
 * Converts ConfTreasurePlunderLevelRange arrays to bytes and back. A leading bool tells whether
 * the array exists, an Int32 gives its length, and ConfTreasurePlunderLevelRangeSerializer handles
 * each element in order. IConfigSerializer callers reach the same code through object-typed
 * forwards.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasurePlunderLevelRangeSerializer : IConfigSerializer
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
            // A null object casts cleanly and is stored as the absent flag.
            Write(writer, (ConfTreasurePlunderLevelRange[])o);
        }

        public static ConfTreasurePlunderLevelRange[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTreasurePlunderLevelRange[] ret = null;
            // If the stream ends early, ReadInt32 throws EndOfStreamException.
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTreasurePlunderLevelRange[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasurePlunderLevelRangeSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasurePlunderLevelRange[] d)
        {
            // Example: null writes one byte; a one-element array writes true, 1, then that
            // element.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasurePlunderLevelRangeSerializer.Write(o, d[i]);
            }
        }
    }

}
