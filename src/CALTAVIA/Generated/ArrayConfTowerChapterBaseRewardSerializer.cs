/*
 * Serializes arrays of ConfTowerChapterBaseReward to a BinaryWriter and rebuilds them from a
 * BinaryReader, using a presence bool, an Int32 length and one
 * ConfTowerChapterBaseRewardSerializer record per element. Both interface methods forward to the
 * static pair.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTowerChapterBaseRewardSerializer : IConfigSerializer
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
            Write(writer, (ConfTowerChapterBaseReward[])o);
        }

        public static ConfTowerChapterBaseReward[] Read(BinaryReader o)
        {
            // False ends the read with null; this pairs with the d != null flag in Write.
            if(!o.ReadBoolean())
                return null;
            ConfTowerChapterBaseReward[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTowerChapterBaseReward[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTowerChapterBaseRewardSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTowerChapterBaseReward[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // The count written here is the number of element records Read will loop over.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTowerChapterBaseRewardSerializer.Write(o, d[i]);
            }
        }
    }

}
