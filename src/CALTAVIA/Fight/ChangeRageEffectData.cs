/*
 * Works out a rage change for a Hero receiver from the skill base value, a flat Value, or a share
 * of the hero's current or maximum rage, and scales it by the hero's rage gain rate. It then
 * applies the change at once through AddRage or MinusRage, or passes it to a ChangeRageEffect on
 * the receiver's effect processor. The settings are plain fields, saved and loaded after the base
 * class's data.
 */
using System.Xml;
using Client.Character;
using Unique.Xml;
using System.IO;

namespace CALTAVIA.Fight
{
    public class ChangeRageEffectData : FxEffectData // 改变万众一心的rage
    {
        /// <summary>
        /// These initial values apply only to objects made in code. ReadXml sets Value to 0 when
        /// its attribute is missing.
        /// </summary>
        public bool Absolute = true;
        public bool RelativeCurrent = false;
        public bool UseSkillDamage = false;
        public float Value = 1;

        public ChangeRageEffectData()
            : base(EffectType.ChangeRage)
        {
        }
        
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Hero receiverhero = receiver as Hero;
            if (receiverhero != null)
            {
                float rageValue = 0;
                // UseSkillDamage wins over Absolute and RelativeCurrent. The double base value is
                // cut to float before multiplying.
                if (UseSkillDamage)
                {
                    float damage = (float)SkillUtil.CalculateSkillBaseValue(caster, skill, this);
                    rageValue = damage * Value;
                }
                else
                {
                    if (Absolute)
                    {
                        rageValue = Value;
                    }
                    else
                    {
                        if (RelativeCurrent)
                        {
                            rageValue = receiverhero.Rage * Value;
                        }
                        else
                        {
                            // Shares use the hero's current rage or Hero.MaxRage. If MaxRage were
                            // 100 and Value 0.3, the change would be 30.
                            rageValue = Hero.MaxRage * Value;
                        }
                    }
                }

                // The gain rate multiplies negative changes too, so a rate of 1.5 turns -20 into
                // -30.
                rageValue *= (float)receiverhero.GetVariableValue(RealAttributeType.REAL_RAGE_GAINED_RATE);

                // Immediate mode plays the GFX/SFX and returns true even when the change is 0.
                // MinusRage receives the positive size of a loss.
                if (IsImmediately)
                {
                    receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                    if (rageValue > 0)
                    {
                        receiverhero.AddRage(rageValue);
                    }
                    else if (rageValue < 0)
                    {
                        receiverhero.MinusRage(-rageValue);
                    }
                    return true;
                }
                else
                {
                    var effectProcessor = receiver.GetEffectProcessor();
                    if (effectProcessor != null)
                    {
                        // Over-time mode stores in the effect the amount computed now. Without an
                        // effect processor, the method falls through to false.
                        ChangeRageEffect effect = EffectFactory.Create(this, skill, caster, receiver) as ChangeRageEffect;
                        effect.EffectGFX = receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                        effect.ChangeValue = rageValue;
                        effectProcessor.StartEffect(effect);
                        return true;
                    }
                }
            }
            return false;
        }

        #region Save Load

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            // The binary order is Absolute, RelativeCurrent, UseSkillDamage, Value, matching
            // WriteBinary.
            Absolute = reader.ReadBoolean();
            RelativeCurrent = reader.ReadBoolean();
            UseSkillDamage = reader.ReadBoolean();
            Value = reader.ReadSingle();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(Absolute);
            writer.Write(RelativeCurrent);
            writer.Write(UseSkillDamage);
            writer.Write(Value);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Absolute = XmlIO.ImportBooleanAttribute(element, "Absolute");
            RelativeCurrent = XmlIO.ImportBooleanAttribute(element, "RelativeCurrent");
            UseSkillDamage = XmlIO.ImportBooleanAttribute(element, "UseSkillDamage");
            Value = XmlIO.ImportSingleAttribute(element, "Value", 0f);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Absolute", Absolute);
            XmlIO.ExportAttribute(doc, element, "RelativeCurrent", RelativeCurrent);
            XmlIO.ExportAttribute(doc, element, "UseSkillDamage", UseSkillDamage);
            XmlIO.ExportAttribute(doc, element, "Value", Value);
        }

        #endregion
    }
}
