/*
 * Reads and writes ConfTeamDungeonFlopAwards arrays as a presence flag, an Int32 length and the
 * elements in order, each handled by ConfTeamDungeonFlopAwardsSerializer. Read must consume fields
 * in exactly the order Write emits them.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTeamDungeonFlopAwardsSerializer : IConfigSerializer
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
            // A non-array argument throws InvalidCastException here; null casts fine and is
            // written as the absent flag.
            Write(writer, (ConfTeamDungeonFlopAwards[])o);
        }

        public static ConfTeamDungeonFlopAwards[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTeamDungeonFlopAwards[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A zero count gives an empty array rather than null; a negative count makes this
            // allocation throw OverflowException.
            ret = new ConfTeamDungeonFlopAwards[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTeamDungeonFlopAwardsSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTeamDungeonFlopAwards[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTeamDungeonFlopAwardsSerializer.Write(o, d[i]);
            }
        }
    }

}
