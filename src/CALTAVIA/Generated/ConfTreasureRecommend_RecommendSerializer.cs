/// <summary>
/// Config serializer 'ConfTreasureRecommend_Recommend'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasureRecommend_RecommendSerializer : IConfigSerializer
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
            Write(writer, (ConfTreasureRecommend.Recommend)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasureRecommend_Recommend object.
        /// </summary>
        public static ConfTreasureRecommend.Recommend Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTreasureRecommend.Recommend d =new ConfTreasureRecommend.Recommend();
            // level precedes the treasures int array, matching Write.
            d.level = o.ReadInt32();
            d.treasures = ArrayInt32Serializer.Read(o);
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasureRecommend_Recommend object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasureRecommend.Recommend d)
        {
            // Only the flag is written for null, and Read returns null on it.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.level);
            ArrayInt32Serializer.Write(o, d.treasures);
        }
    }
}
