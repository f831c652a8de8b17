/// <summary>
/// Config serializer 'ConfTreasureStrengthen_StrengthenCost'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureStrengthen_StrengthenCostSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureStrengthen.StrengthenCost)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureStrengthen_StrengthenCost object.
        /// </summary>
        public static ConfTreasureStrengthen.StrengthenCost Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureStrengthen.StrengthenCost d =new ConfTreasureStrengthen.StrengthenCost();
            // exp_cost then qualification, both Int32, in the same order as Write.
            d.exp_cost = o.ReadInt32();
            d.qualification = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureStrengthen_StrengthenCost object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureStrengthen.StrengthenCost d)
        {
            // A null cost writes the false flag alone.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.exp_cost);
            o.Write(d.qualification);
        }
    }
}
