/*
 * Skill condition that keeps Character targets whose skill processor has the passive skill
 * PassiveSkillID, or, when Has is false, lacks it, and adds their IDs to filterResult. Targets
 * that are not Character never pass in either mode.
 */
using Client.Character;

namespace CALTAVIA.Fight
{
	public class PassiveSkillSkillCondition : SkillCondition
	{
		public PassiveSkillSkillCondition() : base(SkillConditionType.PassiveSkill)
		{}
		
		public bool Has = true;
		public int PassiveSkillID = 0;
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			for(int i=0;i<targetList.Count;i++)
			{
				var target = targetList[i] as Character;
				if(target!= null)
				{
					if( Has )
					{
						// HasPassiveSkill decides how PassiveSkillID is matched, and the ID stays
						// 0 unless a binary or XML reader sets it.
						if(target.GetSkillProcessor().HasPassiveSkill(PassiveSkillID))
							filterResult.Add(target.GetID());
					}
					else
					{
						if(!target.GetSkillProcessor().HasPassiveSkill(PassiveSkillID))
							filterResult.Add(target.GetID());
					}
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary order is Has, then PassiveSkillID.
			Has = reader.ReadBoolean();
			PassiveSkillID = reader.ReadInt32();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Has);
			writer.Write(PassiveSkillID);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			Has = Unique.Xml.XmlIO.ImportBooleanAttribute(element, "Has");
			PassiveSkillID = Unique.Xml.XmlIO.ImportInt32Attribute(element, "PassiveSkillID");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Has", Has);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "PassiveSkillID", PassiveSkillID);
		}
	}
}
