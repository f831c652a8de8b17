/*
 * Serializes ConfPeakTournamentRobotWeight as a presence flag followed by five Int32 fields. That
 * is 1 + 5 × 4 = 21 bytes when present, and 1 byte for null.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakTournamentRobotWeightSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakTournamentRobotWeight)o);
		}
		public static ConfPeakTournamentRobotWeight Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPeakTournamentRobotWeight d = new ConfPeakTournamentRobotWeight();
			d.id = o.ReadInt32();
			// All five fields are Int32, so a mismatch between Read and Write order would raise no
			// error. Values would simply land in the wrong fields; for example, max and min fight
			// power would trade places.
			d.robot_fightpower_max = o.ReadInt32();
			d.robot_fightpower_min = o.ReadInt32();
			d.robot_weight = o.ReadInt32();
			d.role_weight = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakTournamentRobotWeight d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.id);
			o.Write(d.robot_fightpower_max);
			o.Write(d.robot_fightpower_min);
			o.Write(d.robot_weight);
			o.Write(d.role_weight);
		}
	}
}
