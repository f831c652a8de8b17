/*
 * Serializes ConfNormalTournamentLoseStreak as a presence flag, two ints (id, then lose_streak)
 * and two floats (the max ratio before the min ratio), all of fixed size.
 */
namespace CALTAVIA.Generated
{
	public class ConfNormalTournamentLoseStreakSerializer : IConfigSerializer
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
			Write(writer,(ConfNormalTournamentLoseStreak)o);
		}

		public static ConfNormalTournamentLoseStreak Read(System.IO.BinaryReader o)
		{
            // Example: every field has a fixed size, so a non-null record always takes 1 + 4 + 4 +
            // 4 + 4 = 17 bytes and a null one takes 1.
            if (!o.ReadBoolean())
				return null;
            ConfNormalTournamentLoseStreak d = new ConfNormalTournamentLoseStreak();
			d.id = o.ReadInt32();
			d.lose_streak = o.ReadInt32();
			d.robot_fightpower_max_ratio = o.ReadSingle();
			d.robot_fightpower_min_ratio = o.ReadSingle();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfNormalTournamentLoseStreak d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.id);
			o.Write(d.lose_streak);
			o.Write(d.robot_fightpower_max_ratio);
			o.Write(d.robot_fightpower_min_ratio);		}
	}

}
