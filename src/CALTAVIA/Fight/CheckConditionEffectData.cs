/*
 * Has the skill evaluate a condition for the caster by handing this object to
 * skill.CalculateCondition, and returns false only when there is no skill. ConditionID is saved
 * after the base class's data.
 */
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class CheckConditionEffectData : EffectData // 检查条件
    {
        public int ConditionID = 0;

        public CheckConditionEffectData()
            : base(EffectType.CheckCondition)
        {
        }
        
        public override bool OnlyUseCaster()
        {
            return true;
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // The result is true whenever a skill is present, whatever the condition evaluates to.
            if (skill != null)
            {
                skill.CalculateCondition(this, caster);
                return true;
            }

            return false;
        }

        #region Save

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            ConditionID = reader.ReadInt32();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(ConditionID);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            // In XML the condition ID lives in the CheckConditionSkillID attribute, which both
            // ReadXml and WriteXml use.
            ConditionID = XmlIO.ImportInt32Attribute(element, "CheckConditionSkillID");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "CheckConditionSkillID", ConditionID);
        }

        #endregion
    }
}
