/// <summary>
/// Config serializer 'ConfTreasurePlunderLevelRange'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasurePlunderLevelRangeSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasurePlunderLevelRange)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasurePlunderLevelRange object.
        /// </summary>
        public static ConfTreasurePlunderLevelRange Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasurePlunderLevelRange d =new ConfTreasurePlunderLevelRange();
            // Read order is level, max, min, so max is read before min; keep this order or the
            // bounds swap silently.
            d.level = o.ReadInt32();
            d.max = o.ReadInt32();
            d.min = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasurePlunderLevelRange object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasurePlunderLevelRange d)
        {
            // A null range writes only the false flag.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.level);
            o.Write(d.max);
            o.Write(d.min);
        }
    }
}
