/*
 * Serializes a tower base reward as a presence flag, the hard chapter reward array, a 32-bit level
 * and the simple chapter reward array. Both arrays use ArrayConfTowerChapterBaseRewardSerializer,
 * and Read consumes them in the same order Write emits them.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTowerBaseRewardSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTowerBaseReward)o); }

        public static ConfTowerBaseReward Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTowerBaseReward)null;
            else
            {
                var d = new ConfTowerBaseReward();
                // The hard array is read before the level and the simple array after it; since
                // both arrays share a serializer, swapping their order on one side would silently
                // exchange hard and simple rewards.
                d.hard_chapter_rewards = ArrayConfTowerChapterBaseRewardSerializer.Read(o);
                d.level = o.ReadInt32();
                d.simple_chapter_rewards = ArrayConfTowerChapterBaseRewardSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTowerBaseReward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            ArrayConfTowerChapterBaseRewardSerializer.Write(o, d.hard_chapter_rewards);
            o.Write(d.level);
            ArrayConfTowerChapterBaseRewardSerializer.Write(o, d.simple_chapter_rewards);
        }
    }
}
