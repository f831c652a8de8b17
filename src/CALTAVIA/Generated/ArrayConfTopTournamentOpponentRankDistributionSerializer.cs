/*
 * Serializes arrays of ConfTopTournamentOpponentRankDistribution: a bool saying whether the array
 * exists, then its Int32 length, then each item through
 * ConfTopTournamentOpponentRankDistributionSerializer. The explicit IConfigSerializer methods cast
 * and delegate to the static pair.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTopTournamentOpponentRankDistributionSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // The property yields null, so there is no field metadata to walk for this array
                // type.
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTopTournamentOpponentRankDistribution[])o);
        }

        public static ConfTopTournamentOpponentRankDistribution[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTopTournamentOpponentRankDistribution[] ret = null;
            // The count is used as read; ReadInt32 throws EndOfStreamException if fewer than four
            // bytes remain, and a negative value fails at allocation with OverflowException.
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTopTournamentOpponentRankDistribution[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTopTournamentOpponentRankDistributionSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTopTournamentOpponentRankDistribution[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTopTournamentOpponentRankDistributionSerializer.Write(o, d[i]);
            }
        }
    }

}
