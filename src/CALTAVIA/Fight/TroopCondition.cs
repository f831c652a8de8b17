/*
 * Skill condition that ignores targets and checks the caster's owner player against troop
 * requirements held in the skill's ConfSkill configuration entry. ElementConditionIndex and
 * HeroConditionIndex each pick one entry, from the config's elementConditions and heroConditions
 * arrays respectively. The flag has becomes true if either picked entry is met. _CheckResult
 * returns it for any ID, or its negation when IsIn is false.
 */
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
	internal class TroopCondition : SkillCondition
	{
		/// <summary>
		/// -1 means no element requirement, and any index outside the array is skipped in the same
		/// way.
		/// </summary>
		public int ElementConditionIndex = -1;

        public int HeroConditionIndex = -1;
		
		public bool IsIn = true;

        private bool has = false;
		
		public TroopCondition() : base(SkillConditionType.Troop)
		{}
		
		protected override bool _CheckResult( int id)
		{
			if( IsIn )
				return has;
			return !has;
		}
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
            // Resetting first means a missing config, a caster that is not a Hero, or a missing
            // owner player leaves has false.
            has = false;
			ConfSkill skillConf = Config.Get<ConfSkill>(skill.ID);
			if( skillConf == null )
				return ;
			var hero = Client.Character.Character.GetCharacter(caster.GetID()) as Client.Character.Hero;
			if( hero != null )
			{
                var player = hero.GetOwnerPlayer();
				if( player != null)
				{
                    // For example, with three element conditions, index 2 is checked, while index
                    // 3 or -1 is ignored; a null array is also ignored.
                    if(skillConf.elementConditions != null && ElementConditionIndex >= 0 && ElementConditionIndex < skillConf.elementConditions.Length)
                    {
                        has = has || player.CheckTroopCondition(skillConf.elementConditions[ElementConditionIndex]);
					}
                    if (skillConf.heroConditions != null && HeroConditionIndex >= 0 && HeroConditionIndex < skillConf.heroConditions.Length)
                    {
                        // Because || short-circuits, the hero check runs only if the element check
                        // left has false; the two requirements combine as OR.
                        has = has || player.CheckTroopCondition(skillConf.heroConditions[HeroConditionIndex]);
                    }
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			IsIn = reader.ReadBoolean();
			// The binary order is IsIn, element index, then hero index.
			ElementConditionIndex = reader.ReadInt32();
			HeroConditionIndex = reader.ReadInt32();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(IsIn);
			writer.Write(ElementConditionIndex);
			writer.Write(HeroConditionIndex);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			IsIn = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "IsIn");
            ElementConditionIndex = Unique.Xml.XmlIO.ImportInt32Attribute(element, "ElementConditionIndex");
            HeroConditionIndex = Unique.Xml.XmlIO.ImportInt32Attribute(element, "HeroConditionIndex");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "IsIn", IsIn);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "ElementConditionIndex", ElementConditionIndex);
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "HeroConditionIndex", HeroConditionIndex);
		}
	}
}
