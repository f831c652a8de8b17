/*
 * Closes a fight log. Verify passes only when the current seed of the Verify random state equals
 * the logged Seed, which ties the end of the server replay to the client's. Finished and Win are
 * read and written but not checked here.
 */
using System.IO;

namespace FFFightServer
{
	class FightEndRecord : VerifyRecord
	{
		public int Seed;
		public bool Finished;
		public bool Win;
		public FightEndRecord() : base(FightRecordType.FightEnd)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
            Seed = reader.ReadInt32();
            Finished = reader.ReadBoolean();
			Win = reader.ReadBoolean();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
            writer.Write(Seed);
            writer.Write(Finished);
			writer.Write(Win);
		}

		public override bool Verify(FightValidationCore core)
		{
			int seed = CALTAVIA.Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance.GetSeed(CALTAVIA.Fight.RandomStatus.Verify);
			return seed == Seed;
		}
	}
}
