/*
 * Re-targets the running skill when forced, or when the skill has no active receiver. It collects
 * candidates around the caster using the base area and target settings, and makes the first one
 * that passes the skill's condition check the new Receiver. ForceChange and ConditionID are saved
 * and loaded after the base class's data.
 */
using System.Xml;
using Unique.Xml;
using System.IO;

namespace CALTAVIA.Fight
{
    public class ChangeSkillReceiverEffectData : EffectData // 改变技能Receiver
    {
        public bool ForceChange;
        public int ConditionID;

        public ChangeSkillReceiverEffectData()
            : base(EffectType.ChangeSkillReceiver)
        {
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // Only a concrete Skill can be re-targeted, because Receiver is assigned through a
            // cast to Skill.
            if (skill is Skill)
            {
                if (ForceChange || skill.Receiver == null || !skill.Receiver.IsActive())
                {
                    // The caster's position is passed as both positions. The collected set is
                    // disposed when the block ends, including on the early return.
                    using (var targets = SkillReceiverCollector.Collect(caster.GetActorPosition(), caster.GetActorPosition(), caster, (EffectTargetType)TargetType, AreaType, AreaRadius, AreaRange, (HeroElement)ElementType, false))
                    {
                        int count = 0;
                        while (count < targets.Count)
                        {
                            // Candidates are tried in collection order, and the first that passes
                            // CheckCondition with ConditionID wins. If none pass, the receiver is
                            // left unchanged and the result is false.
                            if (skill.CheckCondition(targets[count].GetID(), ConditionID))
                            {
                                ((Skill)skill).Receiver = targets[count];
                                return true;
                            }
                            count++;
                        }
                    }
                }
            }

            return false;
        }

        public override bool OnlyUseCaster()
        {
            return true;
        }

        #region Xml

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            ForceChange = reader.ReadBoolean();
            ConditionID = reader.ReadInt32();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(ForceChange);
            writer.Write(ConditionID);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            ForceChange = XmlIO.ImportBooleanAttribute(element, "ForceChange");
            ConditionID = XmlIO.ImportInt32Attribute(element, "ConditionID");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "ForceChange", ForceChange);
            XmlIO.ExportAttribute(doc, element, "ConditionID", ConditionID);
        }

        #endregion
    }
}
