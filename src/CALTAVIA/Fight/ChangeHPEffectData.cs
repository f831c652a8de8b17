/*
 * Works out an HP change for a Character receiver, then either applies it at once as a heal or as
 * damage, or hands it to a ChangeHPEffect started on the receiver's effect processor.
 * ProcessEffect picks one source for the amount: the caster's HP difference, the skill base value,
 * a flat value, or a share of max, current or lost HP. It then scales positive amounts by recovery
 * attributes and the stage heal rate. Most settings live in a ChangeHPEffectFightData exposed as
 * ExtraFightData, while ShowUI is a plain field. The binary and XML methods save and load the
 * settings after the base class's fields.
 */
using System;
using Client.Character;
using Unique.Xml;
using System.IO;
using System.Xml;

namespace CALTAVIA.Fight
{
    public class ChangeHPEffectData : FxEffectData // 改变万众一心的HP
    {
        /// <summary>
        /// This object is created in the constructor. Every forwarding property below reads and
        /// writes it, so nothing may use those properties before it exists.
        /// </summary>
        private readonly ChangeHPEffectFightData extraFightData;
        public override EffectExtraFightData ExtraFightData { get { return extraFightData; } }

        public bool Absolute { get { return extraFightData.Absolute; } set { extraFightData.Absolute = value; } }
        public bool RelativeCurrent { get { return extraFightData.RelativeCurrent; } set { extraFightData.RelativeCurrent = value; } }

        public bool UseSkillDamage { get { return extraFightData.UseSkillDamage; } set { extraFightData.UseSkillDamage = value; } }

        public float Value { get { return extraFightData.Value; } set { extraFightData.Value = value; } }

        public bool UseCasterHP { get { return extraFightData.UseCasterHP; } set { extraFightData.UseCasterHP = value; } }

        public bool RelativeLost { get { return extraFightData.RelativeLost; } set { extraFightData.RelativeLost = value; } }
        public float Weight { get { return extraFightData.Weight; } set { extraFightData.Weight = value; } }

        /// <summary>
        /// ShowUI is copied into the HealInfo, the DamageInfo or the ChangeHPEffect, so the change
        /// can be shown or hidden.
        /// </summary>
        public bool ShowUI = true;

        #region

        public ChangeHPEffectData()
            : base(EffectType.ChangeHP)
        {
            extraFightData = new ChangeHPEffectFightData();
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Character character = receiver as Character;
            if (character != null)
            {
                double changeHPValue = 0;
                // UseCasterHP takes precedence over every other mode and bypasses the recovery
                // scaling below. The change moves the receiver's HP to the caster's: caster 800
                // and receiver 500 give +300, while caster 500 and receiver 800 give -300. If the
                // caster is not found as a Character, the change stays at 0.
                if (UseCasterHP)
                {

                    Character charactercaster = Character.GetCharacter(caster.GetID());
                    if (charactercaster != null)
                    {
                        changeHPValue = charactercaster.GetCurrentHP(true) - character.GetCurrentHP(true);
                    }
                }
                else
                {
                    if (UseSkillDamage)
                    {
                        // In skill-damage mode the amount is SkillUtil's base value times Value,
                        // so a base of 200 with Value -1.5 gives -300.
                        double damage = SkillUtil.CalculateSkillBaseValue(caster, skill, this);
                        changeHPValue = damage * Value;
                    }
                    else
                    {
                        if (Absolute)
                        {
                            // Flat mode returns Value itself, or 0 when the receiver's HP is
                            // already zero.
                            changeHPValue = GetChangeHealthPointValue(character, Value);
                        }
                        else
                        {
                            if (RelativeLost)
                            {
                                // Share of lost HP: max 1000, current 400 and Value 0.5 give 300.
                                // Unlike the other share modes, this path skips the HPIsZero
                                // check.
                                changeHPValue = (character.GetHPMax() - character.GetCurrentHP(true)) * Value;
                            }
                            else
                            {
                                // Share of max HP, or of current HP when RelativeCurrent is set.
                                // For example, max 1000 with Value -0.1 gives -100.
                                changeHPValue = GetChangeHealthPointValue(character, Value, false, RelativeCurrent);
                            }

                            //extra condition
                            if (RelativeLost)
                            {
                                // Only in PVE or co-op stages is the lost-HP amount clamped to
                                // plus or minus |skill base value × Weight|. With base 200 and
                                // Weight 1, a computed 300 becomes 200 and -300 becomes -200.
                                // Weight 0 makes the cap 0.
                                if (StageManager.Instance.IsPVE() || StageManager.Instance.IsCoopBattle())
                                {
                                    double scu = SkillUtil.CalculateSkillBaseValue(caster, skill, this);
                                    double cap = Math.Abs(scu * Weight);
                                    if (changeHPValue > 0 && changeHPValue > cap)
                                        changeHPValue = cap;
                                    else if (changeHPValue < 0 && changeHPValue < -cap)
                                        changeHPValue = -cap;
                                }
                            }
                        }
                    }

                    //吸血技能的计算
                    if (changeHPValue > 0)
                    {
                        // Positive amounts from every mode except UseCasterHP are scaled. Heal
                        // skills multiply by the caster's REAL_CURE_RECOVERY, the receiver's
                        // REAL_ALL_RECOVERY and the stage PVPHealRate, while other skills drop the
                        // caster term. The cast requires the caster to implement IFightActor.
                        // Negative amounts are not scaled.
                        if (skill.Data.IsHealSkill)
                        {
                            changeHPValue = changeHPValue * ((IFightActor)caster).GetVariableValue(RealAttributeType.REAL_CURE_RECOVERY) * character.GetVariableValue(RealAttributeType.REAL_ALL_RECOVERY) * StageManager.Instance.PVPHealRate;
                        }
                        else
                        {
                            changeHPValue = changeHPValue * character.GetVariableValue(RealAttributeType.REAL_ALL_RECOVERY) * StageManager.Instance.PVPHealRate;
                        }
                    }
                }

                if (IsImmediately)
                {
                    // The GFX/SFX plays before the amount is checked, so a zero change still shows
                    // it but then returns false.
                    character.PlayChangeHpGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                    if (changeHPValue > 0)
                    {
                        // Both heal and damage round up: 12.3 heals 13, and -12.3 deals 13.
                        HealInfo healInfo = new HealInfo
                        {
                            CasterID = caster.GetID(),
                            ReceiverID = character.GetID(),
                            Heal = (long)Math.Ceiling(changeHPValue),
                            FromType = skill.Type,
                            SkillID = skill.ID,
                            SkillLevel = skill.Data.GetLevel(),
                            IsShow = ShowUI,
                        };
                        character.Heal(healInfo);
                        return true;
                    }
                    else if (changeHPValue < 0)
                    {
                        // Negative amounts become HOLY damage with no vampirism, reflect, block or
                        // critical, and use the skill's death posture.
                        DamageInfo damageInfo = new DamageInfo
                        {
                            CasterID = caster.GetID(),
                            ReceiverID = character.GetID(),
                            Damage = (long)Math.Ceiling(-changeHPValue),
                            Vampirism = 0,
                            Reflect = 0,
                            FromType = skill.Type,
                            SkillID = skill.ID,
                            DeathPosture = skill.Data.DeathPosture,
                            DamageType = DamageType.HOLY,
                            DamageAttribute = DamageAttribute.NONE,
                            Block = false,
                            Critical = false,
                            SkillLevel = skill.Data.GetLevel(),
                            IsShow = ShowUI,
                        };
                        character.Damage(damageInfo);
                        return true;
                    }
                }
                else
                {
                    var effectProcessor = character.GetEffectProcessor();
                    if (effectProcessor != null)
                    {
                        // Over-time mode stores in the effect the amount computed now, and this
                        // method does not recompute it later. A receiver without an effect
                        // processor gives false.
                        ChangeHPEffect effect = EffectFactory.Create(this, skill, caster, character) as ChangeHPEffect;
                        effect.EffectGFX = character.PlayChangeHpGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                        effect.changeValue = changeHPValue;
                        effect.showUI = ShowUI;
                        effectProcessor.StartEffect(effect);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns 0 for a receiver whose HP is zero. Otherwise it returns delta itself when
        /// absolute, or else delta times the current or max HP.
        /// </summary>
        private double GetChangeHealthPointValue(Character character, float delta, bool absolute = true, bool relativeCurrent = false)
        {
            if (character.HPIsZero())
                return 0;
            if (absolute)
            {
                return delta;
            }
            else
            {
                if (relativeCurrent)
                {
                    return character.GetCurrentHP() * delta;
                }
                else
                {
                    return character.GetHPMax() * delta;
                }
            }
        }

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            // The binary order is Absolute, RelativeCurrent, UseSkillDamage, Value, UseCasterHP,
            // ShowUI, RelativeLost, Weight, and WriteBinary must keep exactly this order.
            Absolute = reader.ReadBoolean();
            RelativeCurrent = reader.ReadBoolean();
            UseSkillDamage = reader.ReadBoolean();
            Value = reader.ReadSingle();
            UseCasterHP = reader.ReadBoolean();
            ShowUI = reader.ReadBoolean();
            RelativeLost = reader.ReadBoolean();
            Weight = reader.ReadSingle();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write(Absolute);
            writer.Write(RelativeCurrent);
            writer.Write(UseSkillDamage);
            writer.Write(Value);
            writer.Write(UseCasterHP);
            writer.Write(ShowUI);
            writer.Write(RelativeLost);
            writer.Write(Weight);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Absolute = XmlIO.ImportBooleanAttribute(element, "Absolute");
            RelativeCurrent = XmlIO.ImportBooleanAttribute(element, "RelativeCurrent");
            UseSkillDamage = XmlIO.ImportBooleanAttribute(element, "UseSkillDamage");
            Value = XmlIO.ImportSingleAttribute(element, "Value", 0f);
            UseCasterHP = XmlIO.ImportBooleanAttribute(element, "UseCasterHP");
            ShowUI = XmlIO.ImportBooleanAttribute(element, "ShowUI");
            RelativeLost = XmlIO.ImportBooleanAttribute(element, "RelativeLost");
            Weight = XmlIO.ImportSingleAttribute(element, "Weight", 0f);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Absolute", Absolute);
            XmlIO.ExportAttribute(doc, element, "RelativeCurrent", RelativeCurrent);
            XmlIO.ExportAttribute(doc, element, "UseSkillDamage", UseSkillDamage);
            XmlIO.ExportAttribute(doc, element, "Value", Value);
            XmlIO.ExportAttribute(doc, element, "UseCasterHP", UseCasterHP);
            XmlIO.ExportAttribute(doc, element, "ShowUI", ShowUI);
            XmlIO.ExportAttribute(doc, element, "RelativeLost", RelativeLost);
            XmlIO.ExportAttribute(doc, element, "Weight", Weight);
        }

        #endregion
    }
}
