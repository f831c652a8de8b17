/*
 * Serializes ConfPeakTournamentDailyProtection as a presence flag, an Int32 id, and then the max
 * and min fight-power ratios as Singles. A present record is 13 bytes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakTournamentDailyProtectionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakTournamentDailyProtection)o);
		}
		public static ConfPeakTournamentDailyProtection Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPeakTournamentDailyProtection d = new ConfPeakTournamentDailyProtection();
			d.id = o.ReadInt32();
			// Max is stored before min. Swapping these two reads would silently exchange the
			// bounds, because both are Singles of the same size.
			d.robot_fightpower_max_ratio = o.ReadSingle();
			d.robot_fightpower_min_ratio = o.ReadSingle();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakTournamentDailyProtection d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.id);
			o.Write(d.robot_fightpower_max_ratio);
			o.Write(d.robot_fightpower_min_ratio);
		}
	}
}
