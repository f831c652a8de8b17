/*
 * Reads and writes a daily arena reward row: a presence flag, a bonus array handled by its own
 * serializer, then the minimum rank as a 32-bit int.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Arena.every_day_reward的序列化
		
	public class ConfArenaEveryDayRewardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfArenaEveryDayReward)o);}
		public static ConfArenaEveryDayReward Read(BinaryReader o)
		{
		// A false flag returns null and leaves the bonus array and rank unread.
		if(!o.ReadBoolean()) return null;
			ConfArenaEveryDayReward a = new ConfArenaEveryDayReward();
			a.every_day_bonuses = ArrayConfBonusSerializer.Read(o);
			a.min_rank = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfArenaEveryDayReward d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayConfBonusSerializer.Write(o, d.every_day_bonuses);
			o.Write(d.min_rank);
		}
	}
	
}
