/*
 * Skill condition that looks at the targets collected by the base class and keeps those that are
 * Character instances and are under the configured kind of control. When Has is false, it keeps
 * the Characters that are not under it. IDs that pass go into filterResult for CheckResult to look
 * up.
 */
using Client.Character;

namespace CALTAVIA.Fight
{
	public class ControlSkillCondition : SkillCondition
	{
		public ControlSkillCondition() : base(SkillConditionType.Control)
		{}
		
		public ControlType Controlled;
		public bool Has = true;
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			for(int i=0;i<targetList.Count;i++)
			{
				// Targets that are not Character are skipped and never pass, even when Has is
				// false.
				var target = targetList[i] as Character;
				if( target != null )
				{
					if( Has )
					{
						if( target.IsControlled( Controlled ) )
							filterResult.Add(target.GetID());
					}
					else
					{
						if( !target.IsControlled( Controlled ) )
							filterResult.Add(target.GetID());
					}
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary order is Has, then Controlled as an int.
			Has = reader.ReadBoolean();
			Controlled = (ControlType)reader.ReadInt32();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Has);
			writer.Write((int)Controlled);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			Has = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "Has");
			Controlled = (CALTAVIA.ControlType)Unique.Xml.XmlIO.ImportInt32Attribute (element, "Controlled");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Has", Has);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Controlled", (int)Controlled);
		}
	}
}
