/// <summary>
/// Config serializer 'ConfTreasureCasting'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureCastingSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureCasting)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureCasting object.
        /// </summary>
        public static ConfTreasureCasting Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureCasting d =new ConfTreasureCasting();
            // casting_treasure_id precedes the costs array and treasure_id follows it; Read and
            // Write share this order.
            d.casting_treasure_id = o.ReadInt32();
            d.costs = ArrayConfCostSerializer.Read(o);
            d.treasure_id = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureCasting object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureCasting d)
        {
            // Null records write only the flag, so Read returns null without touching the costs
            // array.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.casting_treasure_id);
            ArrayConfCostSerializer.Write(o, d.costs);
            o.Write(d.treasure_id);
        }
    }
}
