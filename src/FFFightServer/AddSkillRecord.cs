/*
 * Grants a skill at a given level to a character; the fields round-trip through binary in a fixed
 * order after the base record's fields. Processing loads that skill's fight data before it stores
 * the level on the character.
 */
using System.IO;

namespace FFFightServer
{
	internal class AddSkillRecord : ProcessRecord
	{
		public int CharacterId;

		public int SkillId;

		public int SkillLevel;

		public AddSkillRecord()
			: base(FightRecordType.AddSkill)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			CharacterId = reader.ReadInt32();
			SkillId = reader.ReadInt32();
			SkillLevel = reader.ReadInt32();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CharacterId);
			writer.Write(SkillId);
			writer.Write(SkillLevel);
		}

		public override void Process(FightValidationCore core)
		{
			// Fight data for the skill is loaded even when CharacterId matches no character,
			// because the null check comes afterwards.
			core.LoadSkillFightData(SkillId);
			ServerCharacter character = core.GetCharacter(CharacterId);
			if (character != null)
			{
				character.AddSkill(SkillId, SkillLevel);
			}
		}
	}
}
