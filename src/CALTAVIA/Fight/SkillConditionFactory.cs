/*
 * Builds SkillCondition subclasses from a type code and then lets the new instance read its own
 * fields. The code comes either from the front of a binary stream or from the EffectConditionType
 * XML attribute. Create returns null for None and for any code without a case, and both reader
 * methods pass that null back without reading further.
 */
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
	public class SkillConditionFactory 
	{
		public static SkillCondition CreateReadBinary( System.IO.BinaryReader reader )
		{
			// This consumes the type int that SkillCondition.WriteBinary writes first. When Create
			// returns null, the remaining fields of that entry are left unread in the stream.
			var type = (SkillConditionType)reader.ReadInt32();
			var condition = Create( type );
			if( condition != null )
			{
				condition.ReadBinary(reader);
			}
			return condition;
		}
		
		public static SkillCondition CreateReadXml( System.Xml.XmlElement element )
		{
			var type = (SkillConditionType)Unique.Xml.XmlIO.ImportInt32Attribute(element, "EffectConditionType");
			var condition = Create( type );
			if( condition != null )
			{
				condition.ReadXml(element);
			}
			return condition;
		}
		
		public static SkillCondition Create( SkillConditionType skillConditionType )
		{
			// Each case returns a new instance with default fields, which the caller's read step
			// then fills. The SkillEventCondition classes use a separate type enum and are not
			// built here.
			switch(skillConditionType)
			{
			case SkillConditionType.None:
				return null;
			case SkillConditionType.Buff:
				return new BuffSkillCondition();
			case SkillConditionType.PassiveSkill:
				return new PassiveSkillSkillCondition();
			case SkillConditionType.Distance:
				return new DistanceSkillCondition();
			case SkillConditionType.Property:
				return new PropertySkillCondition();
			case SkillConditionType.AreaProperty:
				return new AreaPropertySkillCondition();
			case SkillConditionType.Control:
				return new ControlSkillCondition();
			case SkillConditionType.AreaCamp:
				return new AreaCampSkillCondition();
			case SkillConditionType.CutOn:
				return new CutOnSkillCondition();
			case SkillConditionType.Fly:
				return new FlySkillCondition();
			case SkillConditionType.InPVP:
				return new InPVPCondition();
			case SkillConditionType.HeroInTroop:
				return new HeroInTroopCondition();
			case SkillConditionType.Troop:
				return new TroopCondition();
			case SkillConditionType.FilterSize:
				return new FilterSizeSkillCondition();
			default:
				return null;
			}
		}
	}
}
