/*
 * Serializes ConfPeakTournamentMission. After the presence flag come the awards array, count,
 * frequency, id, name and type, in name order. The array and the string go through their own
 * serializers, and the two enums are written as Int32.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPeakTournamentMissionSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPeakTournamentMission)o);
		}
		public static ConfPeakTournamentMission Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPeakTournamentMission d = new ConfPeakTournamentMission();
			d.awards = ArrayConfBonusSerializer.Read(o);
			d.count = o.ReadInt32();
			// Enum values are written as their Int32 value and cast back unchecked. Renumbering
			// ETounrnamentMissionFrequency or ETounrnamentMissionType would therefore change the
			// meaning of stored data.
			d.frequency = (ETounrnamentMissionFrequency)o.ReadInt32();
			d.id = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.type = (ETounrnamentMissionType)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPeakTournamentMission d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayConfBonusSerializer.Write(o, d.awards);
			o.Write(d.count);
			o.Write((int)d.frequency);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			o.Write((int)d.type);
		}
	}
}
