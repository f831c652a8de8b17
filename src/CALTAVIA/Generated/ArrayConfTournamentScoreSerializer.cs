/*
 * Handles ConfTournamentScore arrays in the binary config format: a presence flag, an Int32 count,
 * then each score through ConfTournamentScoreSerializer. The static Read and Write hold the logic,
 * and the IConfigSerializer members cast to and from object.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTournamentScoreSerializer : IConfigSerializer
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
            Write(writer, (ConfTournamentScore[])o);
        }

        public static ConfTournamentScore[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTournamentScore[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // Zero gives an empty array; a negative count throws OverflowException here.
            ret = new ConfTournamentScore[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTournamentScoreSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTournamentScore[] d)
        {
            // Null writes a single false byte and stops, so Read returns null without looking for
            // a count.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTournamentScoreSerializer.Write(o, d[i]);
            }
        }
    }

}
