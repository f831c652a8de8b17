/*
 * Writes a ConfTopTournamentPoint array as a presence bool, an Int32 count and each element via
 * ConfTopTournamentPointSerializer.LuaWrite; the class offers only this writer.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTopTournamentPointSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTopTournamentPoint[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTopTournamentPointSerializer.LuaWrite(o, d[i]);
            }
        }
    }

}
