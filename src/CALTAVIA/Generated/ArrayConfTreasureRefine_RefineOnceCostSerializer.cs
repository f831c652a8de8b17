/*
 * Reads and writes ConfTreasureRefine.RefineOnceCost arrays in a binary config layout: a presence
 * bool, an Int32 element count, and each element through
 * ConfTreasureRefine_RefineOnceCostSerializer. Read consumes fields in the order Write emits them,
 * which keeps later data in the stream aligned.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasureRefine_RefineOnceCostSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureRefine.RefineOnceCost[])o);
        }

        public static ConfTreasureRefine.RefineOnceCost[] Read(BinaryReader o)
        {
            // A false flag yields null and reads nothing else for this array.
            if(!o.ReadBoolean())
                return null;
            ConfTreasureRefine.RefineOnceCost[] ret = null;
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTreasureRefine.RefineOnceCost[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasureRefine_RefineOnceCostSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasureRefine.RefineOnceCost[] d)
        {
            // Empty arrays write true then 0, so they read back as empty, not null.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasureRefine_RefineOnceCostSerializer.Write(o, d[i]);
            }
        }
    }

}
