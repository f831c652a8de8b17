/*
 * Deals damage to a Character receiver. Base damage is always computed first. Immediate data then
 * rolls critical and miss, and either spreads part of the damage to partners or records it with
 * FightRecordMan. It then applies the result and, when watch is set, fires Critical, Hit or Block
 * skill events. Other data wraps the base damage in a DamageEffect started on the target's
 * processor. DamageWeight lives in the shared DamageEffectFightData object exposed through
 * ExtraFightData.
 */
using System.Xml;
using Client;
using Client.Character;
using Unique.Collections;
using Unique.Xml;
using System.IO;
using System;
using System.Collections.Generic;
using UE = UnityEngine;

namespace CALTAVIA.Fight
{
	/// <summary>效果: 伤害</summary>
	public class DamageEffectData : FxEffectData
	{
		#region data

        /// <summary>技能等级</summary>
        public int Level = 0;

        /// <summary>增加的伤害因子，技能描述影响</summary>
        public float DamageWeight
        {
            // Reads and writes the DamageEffectFightData object, so ReadBinary and ReadXml fill
            // the object that ExtraFightData returns.
            get { return extraFightData.DamageWeight; }
            set { extraFightData.DamageWeight = value; }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so ExtraFightData is never null.
        /// </summary>
        private readonly DamageEffectFightData extraFightData;
        public override EffectExtraFightData ExtraFightData
        {
            get { return extraFightData;  }
        }

		#endregion

        #region construct

        public DamageEffectData()
            : base(EffectType.Damage)
        {
            extraFightData = new DamageEffectFightData();
        }

        #endregion

		#region func

        /// <summary>
        /// Returns false when the receiver is not a Character, or when the data is not immediate
        /// and the target has no effect processor.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver,bool watch)
        {
            Character target = receiver as Character;
			if (null != target)
			{
				// 计算基础伤害
				DamageInfo baseDamage = SkillUtil.CalculateSkillBaseDamage(caster, receiver, skill, this);
				
				if (IsImmediately)
				{
					// 计算暴击和格挡
					DamageInfo middleDamage = baseDamage;
	                // Critical and miss are applied to middleDamage through ref; baseDamage.Damage
	                // is still used below as the base amount.
	                SkillUtil.ProcessCriticalAndMiss(caster, receiver, skill, ref middleDamage);
					
	                float damageDivideRate = target.GetStatusValue(StatusValueType.DAMAGE_DIVIDE_RATE);

	                // 1. 伤害分担
	                if (!middleDamage.Block && damageDivideRate > 0)
	                {
	                    damageDivideRate = System.Math.Min(damageDivideRate, 1); // 避免100%还减伤

	                    // targetList is a static list shared by every instance, so it is cleared
	                    // before each collection.
	                    targetList.Clear();
	                    // Partners are collected within a circle of radius 15 centred on the
	                    // receiver.
	                    SkillReceiverCollector.Collect(receiver.GetActorPosition(), receiver.GetActorPosition(), target, EffectTargetType.Partner, EffectAreaType.Circle, 15, 0, targetList);
	                    // Example: with a rate of 0.3 and 2 partners, the receiver takes base ×
	                    // 0.7 and each partner takes base × 0.15. With no partners, the receiver
	                    // takes the full base. A rate of 1.5 is clamped to 1, so with 3 partners
	                    // the receiver takes 0 and each partner takes base ÷ 3.
	                    float restDamageRate = targetList.Count > 0 ? 1 - damageDivideRate : 1;
                        // This branch uses RandomStatus.None and makes no FightRecordMan calls,
                        // unlike the undivided branch.
                        middleDamage = SkillUtil.CalculateDamage(caster, receiver, skill, this, middleDamage, baseDamage.Damage * restDamageRate, RandomStatus.None);
	                    for (int i = 0; i < targetList.Count; i++)
	                    {
                            Character divideTarget = targetList[i] as Character;
                            if (divideTarget != null)
                            {
                                // Each partner's share is built from middleDamage, flagged Divided
                                // and applied at once. Entries that are not Characters get
                                // nothing, but they still count in the divisor.
                                DamageInfo divideDamage = SkillUtil.CalculateDamage(caster, divideTarget, skill, this, middleDamage, baseDamage.Damage * (damageDivideRate / targetList.Count), RandomStatus.None);
                                divideDamage.Divided = true;
                                divideTarget.Damage(divideDamage);
                            }
	                    }
	                }
	                else
	                {
                        // The undivided path records the roll, syncs HP for both sides and
                        // validates the final damage amount.
                        middleDamage = SkillUtil.CalculateDamage(caster, receiver, skill, this, middleDamage, baseDamage.Damage, RandomStatus.Record);
                        Singleton<FightRecordMan>.Instance.OnSyncHP(middleDamage.CasterID);
                        Singleton<FightRecordMan>.Instance.OnSyncHP(middleDamage.ReceiverID);
						Singleton<FightRecordMan>.Instance.OnValidateDamage(skill, middleDamage.CasterID, middleDamage.ReceiverID, this, middleDamage.Damage);
	                }


	                // 2. 计算伤害
	                target.PlayHitGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
	                // A true result from Damage fires Critical (when critical) and then Hit. A
	                // false result fires Block only when the hit was blocked. Events fire only
	                // when watch is set and the skill is a Skill.
	                if (target.Damage(middleDamage))
	                {
	                    if (watch)
	                    {
	                        Skill skillInstance = skill as Skill;
	                        if (null != skillInstance)
	                        {
	                            if (middleDamage.Critical)
	                            {
	                                skillInstance.TriggerSkillEventBlock(SkillEventConditionType.Critical, caster, receiver, this);
	                            }
	                            skillInstance.TriggerSkillEventBlock(SkillEventConditionType.Hit, caster, receiver, this);
	                        }
	                    }
	                }
	                else
	                {
	                    if (watch)
	                    {
	                        Skill skillInstance = skill as Skill;
	                        if (null != skillInstance)
	                        {
	                            if (middleDamage.Block)
	                            {
                                    skillInstance.TriggerSkillEventBlock(SkillEventConditionType.Block, caster, receiver, this);
	                            }
	                        }
	                    }
	                }
					// Immediate processing reports success regardless of whether the damage
					// landed.
					return true;
				}
				else
				{
					EffectProcessor effectProcessor = target.GetEffectProcessor();
	                if (null != effectProcessor)
	                {
	                    DamageEffect effect = (EffectFactory.Create(this, skill, caster, receiver) as DamageEffect);
	                    effect.EffectGFX = target.PlayHitGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
	                    // The delayed effect gets the base damage before any critical or miss
	                    // roll, and keeps watch for its later events.
	                    effect.DamageInfo = baseDamage;
						effect.Watch = watch;
						effectProcessor.StartEffect(effect);
						return true;
	                }
				}
            }

			return false;
        }
		#endregion

        #region binary

        /// <summary>
        /// Order: base fields, Level, then DamageWeight (stored into extraFightData through the
        /// property).
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            Level = reader.ReadInt32();
            DamageWeight = reader.ReadSingle();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            
            base.WriteBinary(writer);
            writer.Write(Level);
            writer.Write(DamageWeight);
        }
        #endregion

        #region xml

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            Level = XmlIO.ImportInt32Attribute(element, "Level");
            // DamageWeight defaults to 0 when the attribute is absent.
            DamageWeight = XmlIO.ImportSingleAttribute(element, "DamageWeight", 0.0f);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "Level", Level);
            XmlIO.ExportAttribute(doc, element, "DamageWeight", DamageWeight);
        }


        #endregion
        /// <summary>
        /// Reused scratch list for the damage-divide search; it holds only the partners from the
        /// most recent collection.
        /// </summary>
        static readonly List<ISkillReceiver> targetList = new List<ISkillReceiver>();
	}
}
