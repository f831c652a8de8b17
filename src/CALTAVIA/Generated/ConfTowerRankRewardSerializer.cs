/// <summary>
/// Config serializer 'ConfTowerRankReward'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTowerRankRewardSerializer : IConfigSerializer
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
            Write(writer, (ConfTowerRankReward)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTowerRankReward object.
        /// </summary>
        public static ConfTowerRankReward Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTowerRankReward d =new ConfTowerRankReward();
            // Read order is min_level then reward, matching Write; swapping them would read array
            // data as the level.
            d.min_level = o.ReadInt32();
            d.reward = ArrayConfBonusSerializer.Read(o);
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTowerRankReward object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTowerRankReward d)
        {
            // Writes only the presence flag when d is null, so a null entry round-trips back to
            // null.
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.min_level);
            ArrayConfBonusSerializer.Write(o, d.reward);
        }
    }
}
