/*
 * Skill condition that keeps targets whose straight-line distance from the caster is within a
 * configured distance widened by the actors' radii. When Smaller is false, it keeps the targets
 * beyond that distance instead. Passing IDs go into filterResult for CheckResult.
 */
using Client;
using Client.Character;

namespace CALTAVIA.Fight
{
	public class DistanceSkillCondition : SkillCondition
	{
		public DistanceSkillCondition() : base(SkillConditionType.Distance)
		{}
		
		public float Distance;
		public bool Smaller = true;
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			var casterRadius = caster.GetActorRadius();
			var character = caster as Client.Character.Character;
			// A caster that is a Character adds no radius; any other caster adds its own actor
			// radius to the limit.
			if (character != null)
			{
				casterRadius = 0f;
			}

			for(int i=0;i<targetList.Count;i++)
			{
				var target = targetList[i];
				// For example, Distance 5, a non-Character caster of radius 1 and a target of
				// radius 0.5 give a limit of 6.5. A target exactly 6.5 away passes when Smaller is
				// true; when Smaller is false, only a target farther than 6.5 passes.
				float distance = Distance + casterRadius + target.GetActorRadius();
				if( Smaller )
				{
					if( FFVector3.Distance(caster.GetActorPosition(), target.GetActorPosition()) <= distance )
						filterResult.Add(target.GetID());
				}
				else
				{
					if( FFVector3.Distance(caster.GetActorPosition(), target.GetActorPosition()) > distance )
						filterResult.Add(target.GetID());
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary order is Smaller, then Distance as a float.
			Smaller = reader.ReadBoolean();
			Distance = reader.ReadSingle();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Smaller);
			writer.Write(Distance);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			Smaller = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "Smaller");
			Distance = Unique.Xml.XmlIO.ImportSingleAttribute (element, "Distance");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Smaller", Smaller);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Distance", Distance);
		}
	}
}
