/*
 * Writes ConfTopTournamentEligibility arrays in two ways and reads them back in one. Write and
 * LuaWrite emit the same header, a presence bool and an Int32 count, but pass elements to
 * different element methods, ConfTopTournamentEligibilitySerializer.Write or LuaWrite. Read undoes
 * the Write form, whether it is called directly or through the interface.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTopTournamentEligibilitySerializer : IConfigSerializer
    {
        /// <summary>
        /// Only the per-element call differs from Write, so the header is identical while the
        /// element bytes come from the element LuaWrite.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfTopTournamentEligibility[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTopTournamentEligibilitySerializer.LuaWrite(o, d[i]);
            }
        }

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
            Write(writer, (ConfTopTournamentEligibility[])o);
        }

        public static ConfTopTournamentEligibility[] Read(BinaryReader o)
        {
            // Returns null when the flag is false, before any count is read.
            if(!o.ReadBoolean())
                return null;
            ConfTopTournamentEligibility[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTopTournamentEligibility[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTopTournamentEligibilitySerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTopTournamentEligibility[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Example: three entries produce one true byte, the Int32 3 in four bytes, then three
            // element records.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTopTournamentEligibilitySerializer.Write(o, d[i]);
            }
        }
    }

}
