/*
 * Encodes ConfTreasureStrengthen.StrengthenCost arrays to a BinaryWriter and decodes them from a
 * BinaryReader. A bool marks presence, an Int32 gives the count, and
 * ConfTreasureStrengthen_StrengthenCostSerializer handles each element in order. The interface
 * methods cast and forward to the static pair.
 */
using System.IO;

using CALTAVIA;

namespace CALTAVIA.Generated
{
    public class ArrayConfTreasureStrengthen_StrengthenCostSerializer : IConfigSerializer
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
            // A null argument is written as the absent flag; other non-array objects throw
            // InvalidCastException.
            Write(writer, (ConfTreasureStrengthen.StrengthenCost[])o);
        }

        public static ConfTreasureStrengthen.StrengthenCost[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return null;
            ConfTreasureStrengthen.StrengthenCost[] ret = null;
            // ReadInt32 throws EndOfStreamException when fewer than four bytes remain.
            int count0 = (int)(o.ReadInt32());
            ret = new ConfTreasureStrengthen.StrengthenCost[count0];
            for(int i = 0; i < count0; ++i)
            {
                ret[i] = ConfTreasureStrengthen_StrengthenCostSerializer.Read(o);
            }
            return ret;
        }

        public static void Write(BinaryWriter o, ConfTreasureStrengthen.StrengthenCost[] d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            int count0 = (int)d .Length;
            // Example: three costs write true, 3, then three records.
            o.Write((int)count0);
            for(int i = 0; i < count0; ++i)
            {
                ConfTreasureStrengthen_StrengthenCostSerializer.Write(o, d[i]);
            }
        }
    }

}
