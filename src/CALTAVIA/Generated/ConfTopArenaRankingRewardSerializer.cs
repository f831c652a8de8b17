/*
 * Moves a top arena ranking reward record between an object and a binary stream as a one-byte
 * presence flag, then the bonus array, the sprite name string and two 32-bit integers, in that
 * order. Read and Write mirror each other and back the IConfigSerializer members. LuaWrite emits
 * the same sequence but hands the array and string to their LuaWrite variants, and nothing here
 * reads that output back.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopArenaRankingRewardSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTopArenaRankingReward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            ArrayConfBonusSerializer.LuaWrite(o, d.additional_reward);
            StringSerializer.LuaWrite(o, d.bg_sprite_name);
            o.Write(d.id);
            o.Write(d.min_rank);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// A null argument casts to null, so Write emits only a false flag; an object of any other
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTopArenaRankingReward)o); }

        public static ConfTopArenaRankingReward Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTopArenaRankingReward)null;
            else
            {
                var d = new ConfTopArenaRankingReward();
                d.additional_reward = ArrayConfBonusSerializer.Read(o);
                d.bg_sprite_name = StringSerializer.Read(o);
                d.id = o.ReadInt32();
                d.min_rank = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTopArenaRankingReward d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            ArrayConfBonusSerializer.Write(o, d.additional_reward);
            StringSerializer.Write(o, d.bg_sprite_name);
            o.Write(d.id);
            o.Write(d.min_rank);
        }
    }
}
