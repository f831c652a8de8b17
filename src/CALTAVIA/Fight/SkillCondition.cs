/*
 * Base class for skill conditions. Calculate collects receivers around the caster into targetList
 * according to the effect data, lets the subclass's _Calculate fill filterResult or its own flags,
 * then empties targetList again. Afterwards, CheckResult(id) asks whether an ID passed; by default
 * it searches filterResult, while conditions that judge the whole situation override _CheckResult.
 * Binary and XML forms start with the type, ID and name, and subclasses call the base readers and
 * writers first before adding their own fields.
 */
using System;
using System.IO;
using System.Xml;
using Unique.Xml;
using System.Collections.Generic;

namespace CALTAVIA.Fight
{
	public abstract class SkillCondition : System.ICloneable
	{
		public SkillConditionType Type;
		
		public int ID;
		
		public string Name;
		
		public abstract void _Calculate( ISkillCaster caster, ISkill skill);
		
		/// <summary>
		/// This is protected internal so that other conditions, such as FilterSizeSkillCondition,
		/// can read another instance's results.
		/// </summary>
		protected internal List<int> filterResult = new List<int>();
		
		protected List<ISkillReceiver> targetList = new List<ISkillReceiver>();
		
		protected SkillCondition(SkillConditionType type)
		{
			Type = type;
		}
		
		public virtual object Clone()
		{
			// MemberwiseClone would share both lists with the original, so the copy gets fresh
			// empty ones. Settings are copied, but calculated results are not.
			var cur = (SkillCondition)MemberwiseClone();
			cur.filterResult = new List<int>();
			cur.targetList = new List<ISkillReceiver>();
			return cur;
		}
		
		/// <summary>
		/// Orders conditions by ID, ascending, and fits the Comparison delegate used by List.Sort.
		/// </summary>
		public static int Compare(SkillCondition x, SkillCondition y)
		{
			if( x.ID > y.ID )
			{
				return 1;
			}
			else if( x.ID < y.ID )
			{
				return -1;
			}
			return 0;
		}
		
		public bool CheckResult(int id)
		{
			return _CheckResult(id);
		}
		
		protected virtual bool _CheckResult(int id)
		{
			return filterResult.Contains(id);
		}

		public void Clear()
		{
			targetList.Clear();
			filterResult.Clear();
		}

		public virtual void Calculate(ISkillCaster caster, ISkill skill, EffectData effectData)
		{
			targetList.Clear();
			filterResult.Clear();
			
			// Both position arguments are the caster's own position, so the collection area
			// centres on the caster.
			SkillReceiverCollector.Collect(
							caster.GetActorPosition(),
							caster.GetActorPosition(),
							caster,
				(EffectTargetType)effectData.TargetType,
				effectData.AreaType,
				effectData.AreaRadius,
				effectData.AreaRange,
				targetList,
				(HeroElement)effectData.ElementType,
				effectData.IgnoreTargetable);
			
			_Calculate(caster, skill);
			
			// targetList is emptied after use while filterResult is kept, so results last until
			// the next Calculate or Clear.
			targetList.Clear();
		}
		
		/// <summary>
		/// Type is not read here. WriteBinary emits it first, and
		/// SkillConditionFactory.CreateReadBinary consumes it to choose the subclass before calling
		/// this method.
		/// </summary>
		public virtual void ReadBinary( System.IO.BinaryReader reader)
		{
			ID = reader.ReadInt32();
			Name = reader.ReadString();
		}
		
		public virtual void WriteBinary( System.IO.BinaryWriter writer)
		{
			writer.Write((int)Type);
			writer.Write(ID);
			writer.Write(Name);
		}
		
		public virtual void ReadXml(System.Xml.XmlElement element)
		{
			ID = Unique.Xml.XmlIO.ImportInt32Attribute(element, "ID");
			Name = Unique.Xml.XmlIO.ImportStringAttribute(element, "Name");
		}
		
		public virtual void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			// XML stores the type under the name EffectConditionType, which CreateReadXml reads
			// back.
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "EffectConditionType", (int)Type);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "ID", ID);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "Name", Name, false);
		}
	}
}
