/// <summary>
/// Config serializer 'ConfTreasureRefine_RefineCost'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureRefine_RefineCostSerializer : IConfigSerializer
    {
        /// <summary>
        /// Get the fields information of the configuration.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTreasureRefine.RefineCost)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureRefine_RefineCost object.
        /// </summary>
        public static ConfTreasureRefine.RefineCost Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureRefine.RefineCost d =new ConfTreasureRefine.RefineCost();
            // qualification, then the nested once-cost array, then self_cost_count; the array sits
            // between two ints, so both sides must agree on its encoding.
            d.qualification = o.ReadInt32();
            d.refine_once_costs = ArrayConfTreasureRefine_RefineOnceCostSerializer.Read(o);
            d.self_cost_count = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureRefine_RefineCost object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureRefine.RefineCost d)
        {
            // Null writes the flag only and none of the fields.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.qualification);
            ArrayConfTreasureRefine_RefineOnceCostSerializer.Write(o, d.refine_once_costs);
            o.Write(d.self_cost_count);
        }
    }
}
