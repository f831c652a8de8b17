/// <summary>
/// Config serializer 'ConfTreasureRecommend'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureRecommendSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureRecommend)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureRecommend object.
        /// </summary>
        public static ConfTreasureRecommend Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureRecommend d =new ConfTreasureRecommend();
            // The record holds only the recommends array, after its presence flag.
            d.recommends = ArrayConfTreasureRecommend_RecommendSerializer.Read(o);
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureRecommend object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureRecommend d)
        {
            // Null writes the flag alone, so an absent record is told apart from one with a null
            // array.
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfTreasureRecommend_RecommendSerializer.Write(o, d.recommends);
        }
    }
}
