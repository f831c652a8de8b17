/*
 * Skill condition that keeps targets whose attribute Key, read through IFightActor, is at most
 * Value when Smaller is true, or greater than Value otherwise. With Relative set, the tested
 * quantity is the ratio of GetVariableValue(Key) to GetVariableValue(Key, false), so Value acts as
 * a fraction. Every target must implement IFightActor, or the cast throws InvalidCastException.
 * Passing IDs go into filterResult.
 */
namespace CALTAVIA.Fight
{
	public class PropertySkillCondition : SkillCondition
	{
		public PropertySkillCondition() : base(SkillConditionType.Property)
		{}
		
		public RealAttributeType Key;
		public float Value;
		public bool Smaller = true;
		public bool Relative = false;

		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			for(int i=0;i<targetList.Count;i++)
			{
				var target = targetList[i];
				if( Smaller )
				{
					if( !Relative )
					{
						if(((IFightActor)target).GetVariableValue(Key) <= Value)
							filterResult.Add(target.GetID());
					}
					else
					{
						// For example, if the two calls return 30 and 120, the ratio 0.25 passes
						// against Value 0.3, and so does any ratio up to 0.3.
						if( ((IFightActor)target).GetVariableValue(Key) / ((IFightActor)target).GetVariableValue(Key, false) <= Value )
							filterResult.Add(target.GetID());
					}
				}
				else
				{
					if( !Relative )
					{
						// The greater-than test is strict, so a value equal to Value passes only
						// in Smaller mode.
						if(((IFightActor)target).GetVariableValue(Key) > Value)
							filterResult.Add(target.GetID());
					}
					else
					{
						if(((IFightActor)target).GetVariableValue(Key) / ((IFightActor)target).GetVariableValue(Key, false) > Value)
							filterResult.Add(target.GetID());
					}
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary order is Smaller, Relative, Key as an int, then Value as a float.
			Smaller = reader.ReadBoolean();
			Relative = reader.ReadBoolean();
			Key = (RealAttributeType)reader.ReadInt32();
			Value = reader.ReadSingle();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(Smaller);
			writer.Write(Relative);
			writer.Write((int)Key);
			writer.Write(Value);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			Smaller = Unique.Xml.XmlIO.ImportBooleanAttribute( element, "Smaller");
			Relative = Unique.Xml.XmlIO.ImportBooleanAttribute( element, "Relative");
			Key = (RealAttributeType)Unique.Xml.XmlIO.ImportInt32Attribute( element, "Key");
			Value = Unique.Xml.XmlIO.ImportSingleAttribute( element, "Value");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Smaller", Smaller);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Relative", Relative);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Key", (int)Key);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Value", Value);
		}
	}
}
