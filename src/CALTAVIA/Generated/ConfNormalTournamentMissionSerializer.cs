/*
 * Serializes ConfNormalTournamentMission as a presence flag, an awards array encoded by
 * ArrayConfBonusSerializer, then count, frequency, id, a name string and type. The two enums are
 * stored as Int32 values.
 */
namespace CALTAVIA.Generated
{
	public class ConfNormalTournamentMissionSerializer : IConfigSerializer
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
			Write(writer,(ConfNormalTournamentMission)o);
		}

		public static ConfNormalTournamentMission Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfNormalTournamentMission d = new ConfNormalTournamentMission();
			d.awards =  ArrayConfBonusSerializer.Read (o);
			d.count = o.ReadInt32();
			// Enums are written with an (int) cast and read back with ReadInt32. The stored number
			// is the underlying value, and any integer casts back without a check.
			d.frequency = (ETounrnamentMissionFrequency)o.ReadInt32();
			d.id = o.ReadInt32();
			d.name =  StringSerializer.Read (o);
			d.type = (ETounrnamentMissionType)o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfNormalTournamentMission d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ArrayConfBonusSerializer.Write (o, d.awards );
			o.Write(d.count);
			o.Write((int)d.frequency);
			o.Write(d.id);
			 StringSerializer.Write (o, d.name );
			o.Write((int)d.type);		}
	}

}
