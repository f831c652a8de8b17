/*
 * Serializes a tower chapter base reward as a presence flag followed by a single bonus array
 * handled by ArrayConfBonusSerializer. Read and Write mirror each other, and the interface members
 * forward to them with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTowerChapterBaseRewardSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTowerChapterBaseReward)o); }

        public static ConfTowerChapterBaseReward Read(BinaryReader o)
        {
            // A null record costs one byte, the false flag, and nothing more.
            if(!o.ReadBoolean())
                return (ConfTowerChapterBaseReward)null;
            else
            {
                var d = new ConfTowerChapterBaseReward();
                d.rewards = ArrayConfBonusSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTowerChapterBaseReward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            ArrayConfBonusSerializer.Write(o, d.rewards);
        }
    }
}
