/// <summary>
/// Config serializer 'ConfTowerHighPointReward'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTowerHighPointRewardSerializer : IConfigSerializer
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
            Write(writer, (ConfTowerHighPointReward)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTowerHighPointReward object.
        /// </summary>
        public static ConfTowerHighPointReward Read(BinaryReader o) {
            // A false presence flag means the writer stored null; nothing else follows for this
            // record, so the reader stays positioned at the next record.
            if (!o.ReadBoolean()) return null;
            
            ConfTowerHighPointReward d =new ConfTowerHighPointReward();
            // Fields are read in exactly the order Write emits them; reordering either side shifts
            // every later field and corrupts the rest of the stream.
            d.bg_sprite_name = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            // requirePoints is eight bytes on the wire, unlike the four-byte id; reading it as
            // Int32 would misalign the rewards array.
            d.requirePoints = o.ReadInt64();
            d.rewards = ArrayConfBonusSerializer.Read(o);
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTowerHighPointReward object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTowerHighPointReward d)
        {
            // The flag is written before the null check so Read can always consume one boolean
            // first, whether or not a record follows.
            o.Write(d!=null);
            if(d==null) return;
            
            StringSerializer.Write(o, d.bg_sprite_name);
            o.Write(d.id);
            o.Write(d.requirePoints);
            ArrayConfBonusSerializer.Write(o, d.rewards);
        }
    }
}
