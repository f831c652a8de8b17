/*
 * Replays one damage hit on the server and checks it against the damage the client reported. The
 * read and write methods keep the same field order after the base header. Verify looks up the
 * caster, receiver, effect and skill data in the core and rebuilds the damage with the shared
 * skill formulas. It then compares the rounded result with ClientValue. Critical, miss and
 * damage-type rolls draw on the Verify random state, so the outcome depends on the order in which
 * records are verified.
 */
using System;
using System.IO;

namespace FFFightServer
{
	class DamageVerifyRecord : VerifyRecord
	{
		public int CasterId;
		public int ReceiverId;
		public int SkillId;
		public int SkillLevel;
        public int EffectFightDataId;
		public long ClientValue;
		/// <summary>
		/// Last recomputed damage; it is set only inside Verify and is never serialized.
		/// </summary>
		long VerifyValue;

		public DamageVerifyRecord() : base(FightRecordType.DamageVerify)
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
			ClientValue = reader.ReadInt64();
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
            CALTAVIA.Fight.EffectFightData efd = core.GetEffectFightData(SkillId, EffectFightDataId);
            // Any failed lookup fails verification instead of throwing later on a null.
            if (caster == null || receiver == null || efd == null)
				return false;

			CALTAVIA.Fight.ISkillData skillData = core.GetSkillData(SkillId, SkillLevel);
			if (skillData == null)
				return false;

            // Only effects of Damage type that carry damage extra data can be checked; anything
            // else counts as a mismatch.
            if (efd.BaseData == null || efd.BaseData.Type != CALTAVIA.Fight.EffectType.Damage) {
                return false;
            }
            if (!(efd.ExtraData is CALTAVIA.Fight.DamageEffectFightData)) {
                return false;
            }
            CALTAVIA.Fight.DamageEffectFightData defd = (CALTAVIA.Fight.DamageEffectFightData) efd.ExtraData;

            CALTAVIA.Fight.ISkillData actualSD = efd.BaseData.GetActualSkillData(caster, skillData);
            double skillDamage = CALTAVIA.Fight.SkillFormula.GetSkillBaseDamage(caster, actualSD);
            // When the effect combines attributes and resolves to different skill data, the base
            // damage of both skill data objects is summed.
            if(efd.BaseData.CombineSkillAttribute && actualSD != skillData)
            {
                skillDamage += CALTAVIA.Fight.SkillFormula.GetSkillBaseDamage(caster, skillData);
            }
            skillDamage *= CALTAVIA.Fight.SkillFormula.DamageRate(caster, skillData);
            // Truncates toward zero before the roll-dependent steps, so 123.9 becomes 123.
            skillDamage = (int) skillDamage;
            bool isCritical = false, isMiss = false;
            // Critical and miss are rolled only for physical or magical damage; for any other type
            // both stay false.
            if (skillData.DamageType == CALTAVIA.DamageType.PHYSICAL || skillData.DamageType == CALTAVIA.DamageType.MAGICAL)
            {
                CALTAVIA.Fight.SkillFormula.ProcessCriticalAndMiss(caster, receiver, out isCritical, out isMiss, CALTAVIA.Fight.RandomStatus.Verify);
            }

            CALTAVIA.DamageType realDamageType = CALTAVIA.Fight.SkillFormula.GetRealDamageType(caster, skillData.DamageType, CALTAVIA.Fight.RandomStatus.Verify);
            double damageValue = CALTAVIA.Fight.SkillFormula.DamageValue(caster, receiver, realDamageType, skillData.DamageAttribute, skillDamage, CALTAVIA.Fight.RandomStatus.Verify, isCritical, isMiss);
            damageValue = damageValue * defd.DamageWeight;
            // Rounded up, so a weighted damage of 99.2 only matches a client value of 100.
            VerifyValue = (long) (Math.Ceiling(damageValue));
            return VerifyValue == ClientValue;
		}
	}
}
