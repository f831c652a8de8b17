/*
 * Converts ConfBountyMissionBonusContiner arrays to and from binary: a presence flag, an Int32
 * count, then one ConfBountyMissionBonusContinerSerializer record per element. The static Read and
 * Write carry the logic, and the IConfigSerializer members wrap them with a box or a cast.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfBountyMissionBonusContinerSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfBountyMissionBonusContiner[])o);
        }
    
        public static ConfBountyMissionBonusContiner[] Read( BinaryReader o)
        {
            if(!o.ReadBoolean()) return null;
            ConfBountyMissionBonusContiner[] items = null;
            // This is reached only when the flag was true. A count of 0 yields an empty array, and
            // a negative count makes the next allocation throw.
            int count = o.ReadInt32();
            items = new ConfBountyMissionBonusContiner[count];
            for(int i = 0; i < count;i++)
            {
                items[i] = ConfBountyMissionBonusContinerSerializer.Read(o);
            }
            return items;
        }

        public static void Write( BinaryWriter o, ConfBountyMissionBonusContiner[] d)
        {
            o.Write(d != null);
            if(d == null) return;
            int len = d.Length;
            o.Write(len);
            for(int i = 0; i < len;i++)
            {
                ConfBountyMissionBonusContinerSerializer.Write(o, d[i]);
            }
        }
    }
}
