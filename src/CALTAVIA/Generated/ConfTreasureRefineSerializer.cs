/// <summary>
/// Config serializer 'ConfTreasureRefine'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureRefineSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureRefine)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureRefine object.
        /// </summary>
        public static ConfTreasureRefine Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureRefine d =new ConfTreasureRefine();
            // The cost array is read before refine_level; Write uses the same order.
            d.refine_costs = ArrayConfTreasureRefine_RefineCostSerializer.Read(o);
            d.refine_level = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureRefine object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureRefine d)
        {
            // Null emits one false byte; non-null emits the flag, the array, then the level.
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfTreasureRefine_RefineCostSerializer.Write(o, d.refine_costs);
            o.Write(d.refine_level);
        }
    }
}
