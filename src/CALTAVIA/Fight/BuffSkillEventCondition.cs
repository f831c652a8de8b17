/*
 * Event condition that asks the receiver's buff processor whether a buff matching a key, a value,
 * a count and a comparison code is present. It passes on that answer, or its negation when Has is
 * false. Like the other event conditions it ignores the event type, the caster and the effect
 * data. The five settings are private, so only the binary and XML readers can fill them.
 */
using System.IO;
using System.Xml;

namespace CALTAVIA.Fight
{
	internal class BuffSkillEventCondition : SkillEventCondition
	{
		private BuffEffectDataKey BuffKey = BuffEffectDataKey.ID;

		/// <summary>
		/// These are comparison codes; CompareOp holds them as a plain int, and this class uses the
		/// enum only for that field's default.
		/// </summary>
		private enum OP
		{
			Less = -1,
			Equal = 0,
			Great = 1,
		}

		private int BuffValue = 0;
		private int BuffCount = 0;
		private bool Has = true;
		private int CompareOp = (int)OP.Equal;

		public BuffSkillEventCondition() : base(
							SkillEventConditionType.Buff)
		{

		}

		public override bool Check(
					SkillEventConditionType skillEventConditionType,
					ISkillCaster caster,
					ISkillReceiver receiver,
					EffectData data)
		{
			if (Has)
			{
				// The fourth argument selects the comparison, and HasBuff decides how it applies
				// to BuffCount.
				return receiver.GetBuffProcessor().HasBuff(
					BuffKey, BuffValue, BuffCount, CompareOp);
			}
			else
			{
				return !receiver.GetBuffProcessor().HasBuff(
					BuffKey, BuffValue, BuffCount, CompareOp);
			}
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary order is key, value, count, Has, then comparison code. Has comes after
			// the ints here, unlike in BuffSkillCondition, so the two layouts cannot be swapped.
			BuffKey = (BuffEffectDataKey)reader.ReadInt32();
			BuffValue = reader.ReadInt32();
			BuffCount = reader.ReadInt32();
			Has = reader.ReadBoolean();
			CompareOp = reader.ReadInt32();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write((int)BuffKey);
			writer.Write(BuffValue);
			writer.Write(BuffCount);
			writer.Write(Has);
			writer.Write(CompareOp);
		}

		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			BuffKey = (BuffEffectDataKey)Unique.Xml.XmlIO.ImportInt32Attribute(element, "BuffKey");
			BuffValue = Unique.Xml.XmlIO.ImportInt32Attribute(element, "BuffValue");
			BuffCount = Unique.Xml.XmlIO.ImportInt32Attribute(element, "BuffCount");
			Has = Unique.Xml.XmlIO.ImportBooleanAttribute(element, "Has");
			// The comparison is stored under the XML attribute name "Compare".
			CompareOp = Unique.Xml.XmlIO.ImportInt32Attribute(element, "Compare");
		}

		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "BuffKey", (int)BuffKey);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "BuffValue", BuffValue);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "BuffCount", BuffCount);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Has", Has);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Compare", CompareOp);
		}
	}
}
