/*
 * Binary round trip for a high-ranking arena reward. After the presence flag come the additional
 * reward array, the background sprite name string, then id and min_rank as 32-bit ints, in the
 * same order in Read and Write.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Arena.high_ranking_reward的序列化
		
	public class ConfArenaHighRankingRewardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfArenaHighRankingReward)o);}
		public static ConfArenaHighRankingReward Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfArenaHighRankingReward a = new ConfArenaHighRankingReward();
			a.additional_reward = ArrayConfBonusSerializer.Read(o);
			a.bg_sprite_name = StringSerializer.Read(o);
			// id and min_rank are adjacent ints, so swapping them would silently load wrong values
			// instead of failing.
			a.id = o.ReadInt32();
			a.min_rank = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfArenaHighRankingReward d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayConfBonusSerializer.Write(o, d.additional_reward);
			StringSerializer.Write(o, d.bg_sprite_name);
			o.Write(d.id);
			o.Write(d.min_rank);
		}
	}
	
}
