/*
 * Picks the single target with the lowest or highest value of one attribute and adds its ID to
 * filterResult. Minimal chooses lowest versus highest, and Key names the attribute. Relative
 * compares the ratio of the two GetVariableValue readings instead of the raw value. All three
 * settings are saved and loaded in matching order through the binary and XML overrides.
 */
using System.IO;
using System.Xml;

using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class AreaPropertySkillCondition : SkillCondition
    {
        public RealAttributeType Key;
        public bool Minimal = true;
        public bool Relative = false;

        public AreaPropertySkillCondition() : base(SkillConditionType.AreaProperty)
        {
        }

        public override void _Calculate(ISkillCaster caster, ISkill skill)
        {
            // The search starts from the opposite extreme, so the first receiver normally replaces
            // it. With an empty targetList, unit stays 0 and nothing is added.
            double value = 0;
            if (Minimal)
            {
                value = float.MaxValue;
            }
            else
            {
                value = float.MinValue;
            }
            int unit = 0;
            for (int i = 0; i < targetList.Count; ++i)
            {
                ISkillReceiver receiver = targetList[i];

                double tmp = 0;
                if (Relative)
                {
                    // Example: readings of 30 and 120 give 0.25, so receivers are compared as
                    // fractions rather than absolute amounts.
                    tmp = receiver.GetVariableValue(Key, true) / receiver.GetVariableValue(Key, false);
                }
                else
                {
                    tmp = receiver.GetVariableValue(Key, true);
                }
                if (Minimal)
                {
                    // Strict comparison keeps the earliest receiver on ties: values 5, 3, 3 with
                    // Minimal pick the first 3.
                    if (value > tmp)
                    {
                        unit = receiver.GetID();
                        value = tmp;
                    }
                }
                else
                {
                    if (value < tmp)
                    {
                        unit = receiver.GetID();
                        value = tmp;
                    }
                }
            }
            if (unit != 0)
            {
                filterResult.Add(unit);
            }
        }

        #region Override

        /// <summary>
        /// Field order here must mirror WriteBinary: Minimal, Relative, then Key as an int.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            Minimal = reader.ReadBoolean();
            Relative = reader.ReadBoolean();
            Key = (RealAttributeType)reader.ReadInt32();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(Minimal);
            writer.Write(Relative);
            writer.Write((int)Key);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            Minimal = XmlIO.ImportBooleanAttribute(element, "Minimal");
            Relative = XmlIO.ImportBooleanAttribute(element, "Relative");
            Key = (RealAttributeType)XmlIO.ImportInt32Attribute(element, "Key");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "Minimal", Minimal);
            XmlIO.ExportAttribute(doc, element, "Relative", Relative);
            XmlIO.ExportAttribute(doc, element, "Key", (int)Key);
        }
        #endregion
    }
}
