/*
 * Skill condition that passes for any ID depending on whether the current stage is PVP, with
 * nothing to compute in _Calculate.
 */
namespace CALTAVIA.Fight
{
	
	internal class InPVPCondition : SkillCondition
	{
		public InPVPCondition() : base(SkillConditionType.InPVP)
		{}
		
		public bool IsIn = true;
		
		protected override bool _CheckResult( int id)
		{
			// With IsIn true this equals IsPVP(), and with IsIn false it equals !IsPVP(). The
			// stage is read each time a result is checked.
			return !IsIn ^ StageManager.Instance.IsPVP();
		}
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			IsIn = reader.ReadBoolean();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(IsIn);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			IsIn = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "IsIn");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "IsIn", IsIn);
		}
	}
}
