/*
 * Encodes arrays of the nested ConfTreasurePlunderProbability.Probability type and decodes them
 * again. The format is a presence flag, an Int32 count and each element via
 * ConfTreasurePlunderProbability_ProbabilitySerializer; the explicit interface members cast and
 * forward to the static Read and Write.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasurePlunderProbability_ProbabilitySerializer : IConfigSerializer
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
            // Any object other than a Probability array or null throws InvalidCastException here.
            Write(writer, (ConfTreasurePlunderProbability.Probability[])o);
        }

        public static ConfTreasurePlunderProbability.Probability[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTreasurePlunderProbability.Probability[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A negative count from bad data throws OverflowException at this allocation.
            ret = new ConfTreasurePlunderProbability.Probability[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasurePlunderProbability_ProbabilitySerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasurePlunderProbability.Probability[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Example: four entries write true, 4, then four element records.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasurePlunderProbability_ProbabilitySerializer.Write(o, d[i]);
            }
        }
    }

}
