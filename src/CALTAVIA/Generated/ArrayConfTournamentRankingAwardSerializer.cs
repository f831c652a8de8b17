/*
 * Reads and writes ConfTournamentRankingAward arrays, with an extra LuaWrite writer. Both writers
 * share one header, a presence bool then an Int32 count. LuaWrite passes each element to
 * ConfTournamentRankingAwardSerializer.LuaWrite, Write passes each to its Write, and Read mirrors
 * Write.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTournamentRankingAwardSerializer : IConfigSerializer
    {
        /// <summary>
        /// Uses the same flag-and-count header as Write; only the element encoding differs.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfTournamentRankingAward[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTournamentRankingAwardSerializer.LuaWrite(o, d[i]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Null here means no field metadata is offered.
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTournamentRankingAward[])o);
        }

        public static ConfTournamentRankingAward[] Read(BinaryReader o)
        {
            // The flag is read first; false returns null without touching the count.
            if(!o.ReadBoolean())
                return null;
            ConfTournamentRankingAward[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTournamentRankingAward[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTournamentRankingAwardSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTournamentRankingAward[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Example: two awards write true, the Int32 2, then award 0 and award 1.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTournamentRankingAwardSerializer.Write(o, d[i]);
            }
        }
    }

}
