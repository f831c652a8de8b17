/// <summary>
/// Config serializer 'ConfTreasureRefine_RefineOnceCost'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureRefine_RefineOnceCostSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureRefine.RefineOnceCost)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureRefine_RefineOnceCost object.
        /// </summary>
        public static ConfTreasureRefine.RefineOnceCost Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureRefine.RefineOnceCost d =new ConfTreasureRefine.RefineOnceCost();
            d.cost_count = o.ReadInt32();
            d.cost_id = o.ReadInt32();
            // The goods type is stored as an Int32 and cast back with no range check.
            d.cost_type = (EGoodsType)o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureRefine_RefineOnceCost object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureRefine.RefineOnceCost d)
        {
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.cost_count);
            o.Write(d.cost_id);
            // The enum is written as int, four bytes, so it lines up with the ReadInt32 in Read.
            o.Write((int)d.cost_type);
        }
    }
}
