/*
 * Serializes ConfPeakTournamentRobot as a presence flag, the Int32 rank, and the robotIds array
 * encoded by ArrayInt32Serializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakTournamentRobotSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakTournamentRobot)o);
		}
		public static ConfPeakTournamentRobot Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPeakTournamentRobot d = new ConfPeakTournamentRobot();
			d.rank = o.ReadInt32();
			// robotIds comes last, so its variable length does not affect where rank is read.
			d.robotIds = ArrayInt32Serializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakTournamentRobot d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.rank);
			ArrayInt32Serializer.Write(o, d.robotIds);
		}
	}
}
