/*
 * Reads and writes ConfTreasurePlunderProbability arrays: a presence bool, the element count as
 * Int32, then each element through ConfTreasurePlunderProbabilitySerializer in index order. Read
 * has to mirror Write field by field, or everything after this array in the stream would be
 * misread.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasurePlunderProbabilitySerializer : IConfigSerializer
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
            Write(writer, (ConfTreasurePlunderProbability[])o);
        }

        public static ConfTreasurePlunderProbability[] Read(BinaryReader o)
        {
            // False means a null array was stored; no count follows.
            if(!o.ReadBoolean())
                return null;
            ConfTreasurePlunderProbability[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTreasurePlunderProbability[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasurePlunderProbabilitySerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasurePlunderProbability[] d)
        {
            // An empty array still writes true and a zero count.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasurePlunderProbabilitySerializer.Write(o, d[i]);
            }
        }
    }

}
