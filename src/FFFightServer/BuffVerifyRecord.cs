/*
 * Checks a client-reported buff damage value by recomputing it on the server from the caster, the
 * receiver, the skill level and the skill's buff effect data, then comparing the two with
 * ExtendedDouble.EqualsEx. Verification returns false, rather than throwing, when a character, the
 * skill data, the effect data or the buff config is missing, or when the effect is not a buff.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using System.IO;
using Unique;

namespace FFFightServer
{
	internal class BuffVerifyRecord : VerifyRecord
	{
		public int CasterId;

		public int ReceiverId;

		public int SkillId;

		public int SkillLevel;

		public int EffectFightDataId;

		public double ClientValue;

		/// <summary>
		/// Holds the server's recomputed value; it is set only when every lookup succeeds, and it
		/// is kept after Verify returns.
		/// </summary>
		private double VerifyValue;

		public BuffVerifyRecord()
			: base(FightRecordType.BuffVerify)
		{
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			CasterId = reader.ReadInt32();
			ReceiverId = reader.ReadInt32();
			SkillId = reader.ReadInt32();
			SkillLevel = reader.ReadInt32();
			EffectFightDataId = reader.ReadInt32();
			ClientValue = reader.ReadDouble();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CasterId);
			writer.Write(ReceiverId);
			writer.Write(SkillId);
			writer.Write(SkillLevel);
			writer.Write(EffectFightDataId);
			writer.Write(ClientValue);
		}

		public override bool Verify(FightValidationCore core)
		{
			ServerCharacter caster = core.GetCharacter(CasterId);
			ServerCharacter receiver = core.GetCharacter(ReceiverId);
			EffectFightData effectFightData = core.GetEffectFightData(SkillId, EffectFightDataId);
			if (caster != null && receiver != null && effectFightData != null)
			{
				ISkillData skillData = core.GetSkillData(SkillId, SkillLevel);
				if (skillData == null)
				{
					return false;
				}
				if (effectFightData.BaseData == null || effectFightData.BaseData.Type != EffectType.Buff)
				{
					return false;
				}
				if (!(effectFightData.ExtraData is BuffEffectFightData))
				{
					return false;
				}
				BuffEffectFightData buffEffectFightData = (BuffEffectFightData)effectFightData.ExtraData;
				ConfBuff confBuff = Config.Get<ConfBuff>(buffEffectFightData.Value);
				if (confBuff == null)
				{
					return false;
				}
				// Base damage comes from the effect's actual skill data. When
				// CombineSkillAttribute is set and that data differs from the requested skill, the
				// requested skill's base damage is added on top before DamageRatio scales the sum.
				ISkillData actualSkillData = effectFightData.BaseData.GetActualSkillData(caster, skillData);
				double buffDamage = SkillFormula.GetBuffBaseDamage(caster, actualSkillData);
				if (effectFightData.BaseData.CombineSkillAttribute && actualSkillData != skillData)
				{
					buffDamage += SkillFormula.GetBuffBaseDamage(caster, skillData);
				}
				buffDamage *= (double)buffEffectFightData.DamageRatio;
				double damageValue = buffDamage;
				// Only a buff with a positive damage_ratio gets the caster's damage rate and the
				// full damage formula against the receiver. Otherwise the compared value is just
				// the ratio-scaled base damage.
				if (confBuff.damage_ratio > 0f)
				{
					buffDamage *= SkillFormula.DamageRate(caster, skillData);
					damageValue = SkillFormula.DamageValue(caster, receiver, skillData.DamageType, skillData.DamageAttribute, buffDamage, RandomStatus.Verify);
				}
				VerifyValue = damageValue;
				return ExtendedDouble.EqualsEx(VerifyValue, ClientValue);
			}
			return false;
		}
	}
}
