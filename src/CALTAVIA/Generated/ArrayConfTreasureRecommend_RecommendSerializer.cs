/*
 * Serializes ConfTreasureRecommend.Recommend arrays with a presence bool, an Int32 length and one
 * ConfTreasureRecommend_RecommendSerializer record per element, and parses that layout back. The
 * typed static methods and the object-based interface methods run the same code.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasureRecommend_RecommendSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Returns null, so there is no field metadata for this array serializer.
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTreasureRecommend.Recommend[])o);
        }

        public static ConfTreasureRecommend.Recommend[] Read(BinaryReader o)
        {
            // Null arrays come back as null, not as empty arrays.
            if(!o.ReadBoolean())
                return null;
            ConfTreasureRecommend.Recommend[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTreasureRecommend.Recommend[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasureRecommend_RecommendSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasureRecommend.Recommend[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // The four-byte count lets Read allocate the array before reading elements.
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasureRecommend_RecommendSerializer.Write(o, d[i]);
            }
        }
    }

}
