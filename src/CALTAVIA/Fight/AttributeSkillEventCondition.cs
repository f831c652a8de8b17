/*
 * Event condition that compares one attribute of the skill receiver with a fixed threshold, and
 * stores the attribute kind, the threshold and the direction of comparison in binary or XML form.
 * Check ignores the event type, the caster and the effect data. Each Read method restores the
 * fields in the order its Write counterpart emits them, after the base class handles its own part.
 */
using System;
using System.IO;
using System.Xml;


namespace CALTAVIA.Fight
{
	internal class AttributeSkillEventCondition : SkillEventCondition
	{
		public RealAttributeType AttributeType = RealAttributeType.REAL_NONE;

		public float AttributeValue = 0f;

		public bool Bigger = true;

		public AttributeSkillEventCondition() : base(SkillEventConditionType.Attribute)
		{

		}

		public override bool Check(SkillEventConditionType skillEventConditionType, ISkillCaster caster, ISkillReceiver receiver, EffectData data)
		{
			// The receiver must also implement IFightActor, or this cast throws
			// InvalidCastException.
			var attr = ((IFightActor)receiver).GetVariableValue(this.AttributeType, false);
			if (Bigger)
			{
				// Passes when the threshold is at least the attribute. For example, with
				// AttributeValue 100, an attribute of 80 gives true and one of 120 gives false.
				return this.AttributeValue >= attr;
			}
			else
			{
				// In the other direction it passes when the attribute is at least the threshold,
				// so equal values pass in both modes.
				return this.AttributeValue <= attr;
			}
		}

		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary layout after the base fields is attribute type as int, threshold as
			// float, then Bigger, and WriteBinary must keep the same order.
			this.AttributeType = (RealAttributeType)reader.ReadInt32();
			AttributeValue = reader.ReadSingle();
			Bigger = reader.ReadBoolean();
		}

		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write((int)this.AttributeType);
			writer.Write(AttributeValue);
			writer.Write(Bigger);
		}

		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			this.AttributeType = (RealAttributeType)Unique.Xml.XmlIO.ImportInt32Attribute(element, "AttributeType");
			AttributeValue = Unique.Xml.XmlIO.ImportSingleAttribute(element, "AttributeValue");
			Bigger = Unique.Xml.XmlIO.ImportBooleanAttribute(element, "Bigger");
		}

		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "AttributeType", (int)this.AttributeType);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "AttributeValue", AttributeValue);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Bigger", Bigger);
		}
	}
}
