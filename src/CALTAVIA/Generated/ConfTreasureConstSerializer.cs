/// <summary>
/// Config serializer 'ConfTreasureConst'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureConstSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureConst)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureConst object.
        /// </summary>
        public static ConfTreasureConst Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureConst d =new ConfTreasureConst();
            // Four consecutive Int32 values, sixteen bytes after the flag; their order is the only
            // thing that tells them apart on the wire.
            d.batch_casting_open_hint_level = o.ReadInt32();
            d.treasure_count_per_hero_pos = o.ReadInt32();
            d.treasure_refine_recommond_id_1 = o.ReadInt32();
            d.treasure_refine_recommond_id_2 = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureConst object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureConst d)
        {
            // A null record writes the false flag alone and none of the four ints.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.batch_casting_open_hint_level);
            o.Write(d.treasure_count_per_hero_pos);
            o.Write(d.treasure_refine_recommond_id_1);
            o.Write(d.treasure_refine_recommond_id_2);
        }
    }
}
