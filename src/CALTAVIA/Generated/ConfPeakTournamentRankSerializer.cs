/*
 * Converts ConfPeakTournamentRank to and from a binary stream. After the presence flag, its
 * thirteen fields appear in name order: four bonus arrays, two strings, two booleans and five
 * Int32 values. Each field can be read only if the ones before it were consumed exactly. Any
 * change to Write must be copied into Read at the same position.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakTournamentRankSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakTournamentRank)o);
		}
		public static ConfPeakTournamentRank Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPeakTournamentRank d = new ConfPeakTournamentRank();
			// The four award lists share ArrayConfBonusSerializer, and each takes whatever length
			// that serializer writes. Misreading one misaligns every field after it.
			d.awards = ArrayConfBonusSerializer.Read(o);
			d.bonus_star_when_win_streak = o.ReadBoolean();
			d.daily_awards = ArrayConfBonusSerializer.Read(o);
			d.icon = StringSerializer.Read(o);
			d.icon_level = o.ReadInt32();
			d.id = o.ReadInt32();
			d.lose_awards = ArrayConfBonusSerializer.Read(o);
			d.lose_star_at_this_rank = o.ReadBoolean();
			d.max_star = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.next_rank = o.ReadInt32();
			d.next_season_init_rank = o.ReadInt32();
			d.win_awards = ArrayConfBonusSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakTournamentRank d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayConfBonusSerializer.Write(o, d.awards);
			o.Write(d.bonus_star_when_win_streak);
			ArrayConfBonusSerializer.Write(o, d.daily_awards);
			StringSerializer.Write(o, d.icon);
			o.Write(d.icon_level);
			o.Write(d.id);
			ArrayConfBonusSerializer.Write(o, d.lose_awards);
			o.Write(d.lose_star_at_this_rank);
			o.Write(d.max_star);
			StringSerializer.Write(o, d.name);
			o.Write(d.next_rank);
			o.Write(d.next_season_init_rank);
			ArrayConfBonusSerializer.Write(o, d.win_awards);
		}
	}
}
