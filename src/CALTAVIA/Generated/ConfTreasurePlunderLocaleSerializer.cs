/// <summary>
/// Config serializer 'ConfTreasurePlunderLocale'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasurePlunderLocaleSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasurePlunderLocale)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasurePlunderLocale object.
        /// </summary>
        public static ConfTreasurePlunderLocale Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasurePlunderLocale d =new ConfTreasurePlunderLocale();
            // The key string comes before the probability, matching Write.
            d.locale_key = StringSerializer.Read(o);
            // The probability is scaled by 100, so 35 means 0.35 and 100 means 1.0.
            d.max_probability_multiply_100 = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasurePlunderLocale object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasurePlunderLocale d)
        {
            o.Write(d!=null);
            if(d==null) return;
            
            StringSerializer.Write(o, d.locale_key);
            o.Write(d.max_probability_multiply_100);
        }
    }
}
