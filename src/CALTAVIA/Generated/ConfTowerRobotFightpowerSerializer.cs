/// <summary>
/// Config serializer 'ConfTowerRobotFightpower'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTowerRobotFightpowerSerializer : IConfigSerializer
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
            Write(writer, (ConfTowerRobotFightpower)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTowerRobotFightpower object.
        /// </summary>
        public static ConfTowerRobotFightpower Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTowerRobotFightpower d =new ConfTowerRobotFightpower();
            // Values in this array carry a multiply_100 scale by name, so a factor of 1.5 would be
            // stored as 150.
            d.fight_power_chapter_factor_multiply_100 = ArrayInt32Serializer.Read(o);
            // The upper clamp is read as Int64 while the lower clamp is Int32; the widths must
            // match Write exactly or every following field is misread.
            d.fight_power_clamp_max = o.ReadInt64();
            d.fight_power_clamp_min = o.ReadInt32();
            d.min_difficulty = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTowerRobotFightpower object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTowerRobotFightpower d)
        {
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayInt32Serializer.Write(o, d.fight_power_chapter_factor_multiply_100);
            // Eight bytes for clamp_max, four for clamp_min; keep these widths in step with Read.
            o.Write(d.fight_power_clamp_max);
            o.Write(d.fight_power_clamp_min);
            o.Write(d.min_difficulty);
        }
    }
}
