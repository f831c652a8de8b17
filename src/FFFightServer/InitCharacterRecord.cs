/*
 * Carries one character's base data and, when processed, adds it to the validation core so later
 * records can find that character by id. The Data object is created once per pooled instance and
 * is refilled by each ReadBinary.
 */
using System.IO;
using Client.Character;

namespace FFFightServer
{
	class InitCharacterRecord : ProcessRecord
	{
		public readonly CharacterBaseData Data = new CharacterBaseData();

		public InitCharacterRecord() : base(FightRecordType.InitCharacter)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			Data.ReadBinary(reader);
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			Data.WriteBinary(writer);
		}

		public override void Process(FightValidationCore core)
		{
			core.AddCharacter(Data);
		}
	}
}
