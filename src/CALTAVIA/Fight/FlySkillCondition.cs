/*
 * Skill condition that keeps Character targets that are flying, or, when Has is false, those that
 * are not, and adds their IDs to filterResult.
 */
using Client.Character;

namespace CALTAVIA.Fight
{
	internal class FlySkillCondition : SkillCondition
	{
		public FlySkillCondition() : base(SkillConditionType.Fly)
		{}
		
		public bool Has = true;
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			for(int i=0;i<targetList.Count;i++)
			{
				var target = targetList[i] as Character;
				if( target == null )
					continue;
				// && binds tighter than ||, so this reads as (Has and flying) or (not Has and not
				// flying). Non-Character targets have already been skipped and never pass.
				if( Has && target.IsFlying() || !Has && !target.IsFlying() )
				{
					filterResult.Add(target.GetID());
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			Has = reader.ReadBoolean();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Has);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			Has = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "Has");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Has", Has);
		}
	}
}
