/*
 * Serializes ConfPeakTournamentLoseStreak as a presence flag, two Int32 values (id and
 * lose_streak), and two Single ratios. A present record is 17 bytes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakTournamentLoseStreakSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakTournamentLoseStreak)o);
		}
		public static ConfPeakTournamentLoseStreak Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPeakTournamentLoseStreak d = new ConfPeakTournamentLoseStreak();
			// id and lose_streak are both Int32, so reading them in the wrong order would not
			// fail; it would just swap their values. This order must therefore mirror Write.
			d.id = o.ReadInt32();
			d.lose_streak = o.ReadInt32();
			d.robot_fightpower_max_ratio = o.ReadSingle();
			d.robot_fightpower_min_ratio = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakTournamentLoseStreak d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.id);
			o.Write(d.lose_streak);
			o.Write(d.robot_fightpower_max_ratio);
			o.Write(d.robot_fightpower_min_ratio);
		}
	}
}
