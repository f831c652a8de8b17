/*
 * Swaps the caster's skill sets. ProcessEffect clears previously changed skills on the caster,
 * equips the configured AttackSkills, Skills and PassiveSkills ID lists, and reloads the caster's
 * skills. When the effect is not immediate, it then starts an Effect on the caster's effect
 * processor. Each list applies only when its Change flag is set. The binary form stores the three
 * flags, then each list as a count followed by its IDs. The XML form stores the flags as
 * attributes and each list under its own container element.
 */
using System.Collections.Generic;
using Unique.Xml;
using Client.Character;
using System.IO;
using System.Xml;

namespace CALTAVIA.Fight
{
    public class ChangeSkillEffectData : FxEffectData // 改变技能
    {
        /// <summary>
        /// Each flag decides whether its list reaches EquipChangedSkills. An unset flag passes null
        /// for that category even if the list has entries.
        /// </summary>
        public bool ChangeAttackSkills = false;
        public bool ChangeSkills = false;
        public bool ChangePassiveSkills = false;

        /// <summary>
        /// Skill IDs are kept in configured order. ProcessEffect copies each list to an array, so
        /// later edits to a list do not change what was equipped.
        /// </summary>
        public List<int> AttackSkills = new List<int>();
        public List<int> Skills = new List<int>();
        public List<int> PassiveSkills = new List<int>();

        public ChangeSkillEffectData()
            : base(EffectType.ChangeSkill)
        {
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // The change targets the caster, not the receiver. A caster that is not a Character
            // gives false.
            Character character = caster as Character;
            if (character != null)
            {
                // Previously changed skills are cleared before the new sets are equipped, and
                // ReloadSkill runs only after both steps.
                character.ClearChangedSkills();
                int[] attackSkills = null;
                int[] skills = null;
                int[] passiveSkills = null;
                if (ChangeAttackSkills)
                {
                    attackSkills = AttackSkills.ToArray();
                }
                if (ChangeSkills)
                {
                    skills = Skills.ToArray();
                }
                if (ChangePassiveSkills)
                {
                    passiveSkills = PassiveSkills.ToArray();
                }
                character.EquipChangedSkills(attackSkills, skills, passiveSkills);
                character.ReloadSkill();
                // The skill change is already applied above, so the started Effect adds only the
                // caster's GFX/SFX plus whatever the effect processor does with it. The method
                // returns true even when no processor exists.
                if (!IsImmediately)
                {
                    var effectProcessor = character.GetEffectProcessor();
                    if (effectProcessor != null)
                    {
                        // The direct cast throws if EffectFactory returns something that is not an
                        // Effect.
                        Effect effect = (Effect)EffectFactory.Create(this, skill, caster, receiver);
                        effect.EffectGFX = character.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                        effectProcessor.StartEffect(effect);
                    }
                }
                return true;
            }
            return false;
        }

        #region StreamIO
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            ChangeAttackSkills = reader.ReadBoolean();
            ChangeSkills = reader.ReadBoolean();
            ChangePassiveSkills = reader.ReadBoolean();
            // Each list is read as an Int32 count followed by that many Int32 IDs, in the order
            // attack, skills, passive, mirroring WriteBinary. A count of 0 reads no IDs.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                AttackSkills.Add(reader.ReadInt32());
            }
            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Skills.Add(reader.ReadInt32());
            }
            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                PassiveSkills.Add(reader.ReadInt32());
            }
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(ChangeAttackSkills);
            writer.Write(ChangeSkills);
            writer.Write(ChangePassiveSkills);
            writer.Write(AttackSkills.Count);
            for (int i = 0; i < AttackSkills.Count; i++)
            {
                writer.Write(AttackSkills[i]);
            }
            writer.Write(Skills.Count);
            for (int i = 0; i < Skills.Count; i++)
            {
                writer.Write(Skills[i]);
            }
            writer.Write(PassiveSkills.Count);
            for (int i = 0; i < PassiveSkills.Count; i++)
            {
                writer.Write(PassiveSkills[i]);
            }
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            ChangeAttackSkills = XmlIO.ImportBooleanAttribute(element, "ChangeAttackSkills");
            ChangeSkills = XmlIO.ImportBooleanAttribute(element, "ChangeSkills");
            ChangePassiveSkills = XmlIO.ImportBooleanAttribute(element, "ChangePassiveSkills");
            // Only child elements named AttackSkill, Skill or PassiveSkill under their container
            // are read, and other nodes are skipped. A missing container leaves its list as it is.
            // int.Parse throws on text that is not an integer.
            XmlElement attackElement = element["AttackSkills"];
            if (attackElement != null)
            {
                foreach (XmlNode child in attackElement.ChildNodes)
                {
                    if (child.Name == "AttackSkill")
                    {
                        AttackSkills.Add(int.Parse((child as XmlElement).InnerText));
                    }
                }
            }
            XmlElement skillsElement = element["Skills"];
            if (skillsElement != null)
            {
                foreach (XmlNode child in skillsElement.ChildNodes)
                {
                    if (child.Name == "Skill")
                    {
                        Skills.Add(int.Parse((child as XmlElement).InnerText));
                    }
                }
            }
            XmlElement passiveElement = element["PassiveSkills"];
            if (passiveElement != null)
            {
                foreach (XmlNode child in passiveElement.ChildNodes)
                {
                    if (child.Name == "PassiveSkill")
                    {
                        PassiveSkills.Add(int.Parse((child as XmlElement).InnerText));
                    }
                }
            }
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "ChangeAttackSkills", ChangeAttackSkills);
            XmlIO.ExportAttribute(doc, element, "ChangeSkills", ChangeSkills);
            XmlIO.ExportAttribute(doc, element, "ChangePassiveSkills", ChangePassiveSkills);
            // Each container element is appended even when its list is empty.
            XmlElement attackElement = doc.CreateElement("AttackSkills");
            foreach (int attackSkillID in AttackSkills)
            {
                XmlIO.ExportAttribute(doc, attackElement, "AttackSkill", attackSkillID);
            }
            element.AppendChild(attackElement);
            XmlElement skillsElement = doc.CreateElement("Skills");
            foreach (int skillID in Skills)
            {
                XmlIO.ExportAttribute(doc, skillsElement, "Skill", skillID);
            }
            element.AppendChild(skillsElement);
            XmlElement passiveElement = doc.CreateElement("PassiveSkills");
            foreach (int skillID in PassiveSkills)
            {
                XmlIO.ExportAttribute(doc, passiveElement, "PassiveSkill", skillID);
            }
            element.AppendChild(passiveElement);
        }
        #endregion
    }
}
