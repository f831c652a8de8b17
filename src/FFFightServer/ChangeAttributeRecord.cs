/*
 * Applies or reverts a skill's attribute-change effect on one character. Processing looks up the
 * effect data, then adds its value when IsStart is true or subtracts it when it is false. A start
 * record followed by an end record for the same effect therefore cancels out.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using System.IO;

namespace FFFightServer
{
	internal class ChangeAttributeRecord : ProcessRecord
	{
		public int ReceiverId;

		public int SkillId;

		public int SkillLevel;

		public int EffectFightDataId;

		public bool IsStart;

		public ChangeAttributeRecord()
			: base(FightRecordType.ChangeAttribute)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			ReceiverId = reader.ReadInt32();
			SkillId = reader.ReadInt32();
			SkillLevel = reader.ReadInt32();
			EffectFightDataId = reader.ReadInt32();
			IsStart = reader.ReadBoolean();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(ReceiverId);
			writer.Write(SkillId);
			writer.Write(SkillLevel);
			writer.Write(EffectFightDataId);
			writer.Write(IsStart);
		}

		public override void Process(FightValidationCore core)
		{
			ServerCharacter character = core.GetCharacter(ReceiverId);
			EffectFightData effectFightData = core.GetEffectFightData(SkillId, EffectFightDataId);
			if (character != null && effectFightData != null)
			{
				ISkillData skillData = core.GetSkillData(SkillId, SkillLevel);
				// Any failed lookup, a wrong effect type or wrong extra data leaves the character
				// unchanged. The skill data is only checked for presence here.
				if (skillData != null && effectFightData.BaseData != null && effectFightData.BaseData.Type == EffectType.ChangeAttribute && effectFightData.ExtraData is ChangeAttributeEffectFightData)
				{
					ChangeAttributeEffectFightData changeAttributeEffectFightData = (ChangeAttributeEffectFightData)effectFightData.ExtraData;
					// Absolute selects the flat part of the attribute, and otherwise the relative
					// part changes. The sign follows IsStart in both cases.
					if (changeAttributeEffectFightData.Absolute)
					{
						character.ChangeAttributeAbsoluteValue(changeAttributeEffectFightData.Key, IsStart ? changeAttributeEffectFightData.Value : (0f - changeAttributeEffectFightData.Value));
					}
					else
					{
						character.ChangeAttributeRelativeValue(changeAttributeEffectFightData.Key, IsStart ? changeAttributeEffectFightData.Value : (0f - changeAttributeEffectFightData.Value));
					}
				}
			}
		}
	}
}
