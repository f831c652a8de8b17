/*
 * Forces a character's HP attribute to the client-logged bounds and value so that the server
 * replay stays aligned with the client. The double fields are written as floats and widened again
 * on read, so only single precision survives a round trip. Value is the only field stored as an
 * exact 64-bit integer. Missing characters, or characters without data, are skipped.
 */
using System.IO;

namespace FFFightServer
{
	class SyncHPRecord : ProcessRecord
	{
		public int CharacterId;
		public double Min;
		public double Max;
		public long Value;
		public float MinRelative;
		public double MinAbsolute;
		public float MaxRelative;
		public double MaxAbsolute;

		public SyncHPRecord() : base(FightRecordType.SyncHP)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			CharacterId = reader.ReadInt32();
			Min = reader.ReadSingle();
			Max = reader.ReadSingle();
			Value = reader.ReadInt64();
            MinRelative = reader.ReadSingle();
            MinAbsolute = reader.ReadSingle();
            MaxRelative = reader.ReadSingle();
            MaxAbsolute = reader.ReadSingle();
        }

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CharacterId);
			writer.Write((float)Min);
			writer.Write((float)Max);
			writer.Write(Value);
            writer.Write(MinRelative);
            writer.Write((float)MinAbsolute);
            writer.Write(MaxRelative);
            writer.Write((float)MaxAbsolute);
        }

		public override void Process(FightValidationCore core)
		{
			ServerCharacter serverCharacter = core.GetCharacter(CharacterId);
			if (serverCharacter == null || serverCharacter.data == null) return;
			// The arguments are passed in declaration order: Min, Max, Value, then the relative
			// and absolute limits for the minimum and then for the maximum.
			serverCharacter.data.Hp.Redefine(Min, Max, Value, MinRelative, MinAbsolute, MaxRelative, MaxAbsolute);
		}
	}
}
