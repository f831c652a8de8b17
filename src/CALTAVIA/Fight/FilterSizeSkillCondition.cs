/*
 * Skill condition that reads the filterResult of another condition on the same skill, found by
 * CheckConditionId, and compares the size of that list with ResultCount. The outcome is a single
 * flag returned for every ID. The referenced condition must therefore be calculated before this
 * one; otherwise the comparison uses whatever that list holds at the time.
 */
namespace CALTAVIA.Fight
{
	public class FilterSizeSkillCondition : SkillCondition
	{
		public FilterSizeSkillCondition() : base(SkillConditionType.FilterSize)
		{}
		
		public int CheckConditionId;
		
		/// <summary>
		/// This answer is shared by all IDs and reset to false at the start of each _Calculate.
		/// </summary>
		private bool checkResult = false;
		
		public int ResultCount = 0;
		
		private enum OP{
			Less = -1,
			Equal = 0,
			Great = 1,
		}
		
		/// <summary>
		/// Stored as a plain int: -1 means less, 0 equal and 1 greater. Any other value matches no
		/// case in the switch and leaves the result false.
		/// </summary>
		private int CompareOp = (int)OP.Equal;
		
		protected override bool _CheckResult( int id)
		{
			return checkResult;
		}
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			// Resetting first means a missing condition or a null list leaves the result false.
			checkResult = false;
			var condition = skill.GetSkillCondition(CheckConditionId);
			if( condition == null )
				return;
			var result = condition.filterResult;
			if( result == null )
				return;
			switch( (OP)CompareOp )
			{
			case OP.Less:
				// For example, with 2 IDs in the other list and ResultCount 3, Less gives true,
				// while Equal and Great give false.
				checkResult = result.Count < ResultCount;
				break;
			case OP.Equal:
				checkResult = result.Count == ResultCount;
				break;
			case OP.Great:
				checkResult = result.Count > ResultCount;
				break;
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			CheckConditionId = reader.ReadInt32();
			ResultCount = reader.ReadInt32();
			CompareOp = reader.ReadInt32();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(CheckConditionId);
			writer.Write(ResultCount);
			writer.Write(CompareOp);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			CheckConditionId = Unique.Xml.XmlIO.ImportInt32Attribute( element, "CheckConditionId");
			ResultCount = Unique.Xml.XmlIO.ImportInt32Attribute( element, "ResultCount");
			// The comparison is stored under the XML attribute name "Compare", the same name
			// BuffSkillEventCondition uses.
			CompareOp = Unique.Xml.XmlIO.ImportInt32Attribute( element, "Compare");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "CheckConditionId", CheckConditionId);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "ResultCount", ResultCount);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Compare", CompareOp);
		}
	}
}
