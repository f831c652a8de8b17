/// <summary>
/// Config serializer 'ConfTreasureStrengthen'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureStrengthenSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureStrengthen)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureStrengthen object.
        /// </summary>
        public static ConfTreasureStrengthen Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureStrengthen d =new ConfTreasureStrengthen();
            // id comes before the cost array and strengthen_level after it; Read and Write must
            // keep this order.
            d.id = o.ReadInt32();
            d.strengthen_costs = ArrayConfTreasureStrengthen_StrengthenCostSerializer.Read(o);
            d.strengthen_level = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureStrengthen object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureStrengthen d)
        {
            // Null writes only the flag.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.id);
            ArrayConfTreasureStrengthen_StrengthenCostSerializer.Write(o, d.strengthen_costs);
            o.Write(d.strengthen_level);
        }
    }
}
