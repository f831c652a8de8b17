/*
 * Opens a fight log and sets up the shared state that later records rely on. Verify rejects a log
 * from another format version. It then stores the dungeon id, the PVP and stripped flags and the
 * Verify seed in the common fight status singleton. It also clears the core's characters, so it
 * has to run before the character and damage records.
 */
using System;
using System.IO;

namespace FFFightServer
{
	class FightStartRecord : VerifyRecord
	{
		public int Ver;
		public int DungeonId;
        public int Seed;
        public bool IsPVP;
        public bool IsStripped;

		public FightStartRecord() : base(FightRecordType.FightStart)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			Ver = reader.ReadInt32();
			DungeonId = reader.ReadInt32();
            Seed = reader.ReadInt32();
            IsPVP = reader.ReadBoolean();
            IsStripped = reader.ReadBoolean();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Ver);
			writer.Write(DungeonId);
            writer.Write(Seed);
            writer.Write(IsPVP);
            writer.Write(IsStripped);
		}

		public override bool Verify(FightValidationCore core)
		{
			if (Ver != FightRecord.Version) {
				return false;
			}
			CALTAVIA.Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance.DungeonId = DungeonId;
            CALTAVIA.Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance.IsPVP = IsPVP;
            CALTAVIA.Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance.IsStripped = IsStripped;
            CALTAVIA.Singleton<CALTAVIA.Fight.FightCommonStatus>.Instance.SetSeed(CALTAVIA.Fight.RandomStatus.Verify, Seed);
            core.ResetCharacters();
			return true;
		}
	}
}
