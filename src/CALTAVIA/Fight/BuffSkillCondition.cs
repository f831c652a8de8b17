/*
 * Skill condition that filters the targets gathered by the base class. It keeps those whose buff
 * processor reports a buff matching the configured key, id value and count, or, when Has is false,
 * those whose processor does not. Matching target IDs are appended to the inherited filterResult
 * list, which CheckResult later searches. The fields are stored after the base ID and name in both
 * binary and XML.
 */
namespace CALTAVIA.Fight
{
	public class BuffSkillCondition : SkillCondition
	{
		public BuffEffectDataKey Key;
		public int BuffIdType;
		public int BuffCount;
		public bool Has = true;
		
		public BuffSkillCondition() : base(SkillConditionType.Buff)
		{}
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			for(int i=0;i<targetList.Count;i++)
			{
				var target = targetList[i];
				if( Has )
				{
					// HasBuff decides how Key, BuffIdType and BuffCount are matched; this class
					// only keeps its answer or inverts it.
					if( target.GetBuffProcessor().HasBuff(Key, BuffIdType, BuffCount ) )
						filterResult.Add(target.GetID());
				}
				else
				{
					if( !target.GetBuffProcessor().HasBuff(Key, BuffIdType, BuffCount ) )
						filterResult.Add(target.GetID());
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary layout after the base fields is Has, Key, BuffIdType, then BuffCount.
			// WriteBinary emits the same order, and changing one side without the other misreads
			// every later field.
			Has = reader.ReadBoolean();
			Key = (BuffEffectDataKey)reader.ReadInt32();
			BuffIdType = reader.ReadInt32();
			BuffCount = reader.ReadInt32();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Has);
			writer.Write((int)Key);
			writer.Write(BuffIdType);
			writer.Write(BuffCount);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			Has = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "Has");
			Key = (BuffEffectDataKey)Unique.Xml.XmlIO.ImportInt32Attribute (element, "Key");
			BuffIdType = Unique.Xml.XmlIO.ImportInt32Attribute (element, "BuffIdType");
			BuffCount = Unique.Xml.XmlIO.ImportInt32Attribute (element, "BuffCount");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Has", Has);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Key", (int)Key);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "BuffIdType", BuffIdType);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "BuffCount", BuffCount);
		}
	}
}
