/*
 * Encodes ConfTournamentAreaRankingAward arrays for the config stream and decodes them again: one
 * bool for presence, an Int32 element count, then each award written or read by
 * ConfTournamentAreaRankingAwardSerializer. Callers holding only IConfigSerializer reach the same
 * static methods through object-typed forwards.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTournamentAreaRankingAwardSerializer : IConfigSerializer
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
            Write(writer, (ConfTournamentAreaRankingAward[])o);
        }

        public static ConfTournamentAreaRankingAward[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTournamentAreaRankingAward[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // The array is sized from the stream; zero yields an empty array, distinct from null.
            ret = new ConfTournamentAreaRankingAward[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTournamentAreaRankingAwardSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTournamentAreaRankingAward[] d)
        {
            // Element order in the stream equals index order, which Read reproduces.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTournamentAreaRankingAwardSerializer.Write(o, d[i]);
            }
        }
    }

}
