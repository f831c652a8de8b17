/*
 * Serializes ConfNormalTournamentRank as a presence flag followed by thirteen fields in a fixed
 * order: four ConfBonus arrays, two bools, two strings and five ints. Read consumes exactly the
 * sequence Write emits. Any field that is added, removed or reordered must therefore be changed in
 * both methods together.
 */
namespace CALTAVIA.Generated
{
	public class ConfNormalTournamentRankSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o)
		{
			Write(writer,(ConfNormalTournamentRank)o);
		}

		public static ConfNormalTournamentRank Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfNormalTournamentRank d = new ConfNormalTournamentRank();
			d.awards =  ArrayConfBonusSerializer.Read (o);
			// Each bool takes one byte and sits between arrays and ints, so it must be read at
			// exactly the position Write uses or every later field shifts.
			d.bonus_star_when_win_streak = o.ReadBoolean();
			d.daily_awards =  ArrayConfBonusSerializer.Read (o);
			d.icon =  StringSerializer.Read (o);
			d.icon_level = o.ReadInt32();
			d.id = o.ReadInt32();
			d.lose_awards =  ArrayConfBonusSerializer.Read (o);
			d.lose_star_at_this_rank = o.ReadBoolean();
			d.max_star = o.ReadInt32();
			d.name =  StringSerializer.Read (o);
			d.next_rank = o.ReadInt32();
			d.next_season_init_rank = o.ReadInt32();
			d.win_awards =  ArrayConfBonusSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfNormalTournamentRank d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ArrayConfBonusSerializer.Write (o, d.awards );
			o.Write(d.bonus_star_when_win_streak);
			 ArrayConfBonusSerializer.Write (o, d.daily_awards );
			 StringSerializer.Write (o, d.icon );
			o.Write(d.icon_level);
			o.Write(d.id);
			 ArrayConfBonusSerializer.Write (o, d.lose_awards );
			o.Write(d.lose_star_at_this_rank);
			o.Write(d.max_star);
			 StringSerializer.Write (o, d.name );
			o.Write(d.next_rank);
			o.Write(d.next_season_init_rank);
			 ArrayConfBonusSerializer.Write (o, d.win_awards );		}
	}

}
