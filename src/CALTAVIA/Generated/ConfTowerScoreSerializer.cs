/// <summary>
/// Config serializer 'ConfTowerScore'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTowerScoreSerializer : IConfigSerializer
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
            Write(writer, (ConfTowerScore)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTowerScore object.
        /// </summary>
        public static ConfTowerScore Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTowerScore d =new ConfTowerScore();
            // The chapter score array comes first, then min_difficulty; this order is shared with
            // Write and must stay identical.
            d.chapter_scores = ArrayConfChapterScoreSerializer.Read(o);
            d.min_difficulty = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTowerScore object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTowerScore d)
        {
            // A null ConfTowerScore is encoded as a single false byte with no array or int after
            // it.
            o.Write(d!=null);
            if(d==null) return;
            
            ArrayConfChapterScoreSerializer.Write(o, d.chapter_scores);
            o.Write(d.min_difficulty);
        }
    }
}
