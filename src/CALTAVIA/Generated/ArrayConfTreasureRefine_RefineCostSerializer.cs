/*
 * Turns ConfTreasureRefine.RefineCost arrays into bytes and back: a presence flag, an Int32 count,
 * then the elements in index order via ConfTreasureRefine_RefineCostSerializer. The interface
 * members adapt object to the typed array and call the static methods.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasureRefine_RefineCostSerializer : IConfigSerializer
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
            // Non-array objects throw InvalidCastException on this cast.
            Write(writer, (ConfTreasureRefine.RefineCost[])o);
        }

        public static ConfTreasureRefine.RefineCost[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTreasureRefine.RefineCost[] ret = null;
            int count0 = (int)(o.ReadInt32());
            // A zero count gives an empty array; a negative one throws OverflowException.
            ret = new ConfTreasureRefine.RefineCost[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasureRefine_RefineCostSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasureRefine.RefineCost[] d)
        {
            // Example: null writes one false byte; two costs write true, the Int32 2 and both
            // records.
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasureRefine_RefineCostSerializer.Write(o, d[i]);
            }
        }
    }

}
