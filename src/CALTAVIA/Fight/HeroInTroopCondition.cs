/*
 * Skill condition that ignores targets and looks at the caster instead. When the caster is a Hero,
 * it asks whether the player owning it has a hero with configuration id HeroId in the troop. The
 * answer is stored in has, and _CheckResult returns it for any ID, or its negation when IsIn is
 * false.
 */
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
	internal class HeroInTroopCondition : SkillCondition
	{
		public int HeroId = 0;
		
		public bool IsIn = true;
		
		private bool has = false;
		
		public HeroInTroopCondition() : base(SkillConditionType.HeroInTroop)
		{}
		
		protected override bool _CheckResult( int id)
		{
			if( IsIn )
				return has;
			return !has;
		}
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			// Resetting first means a caster that is not a Hero, or has no owner player, leaves
			// has false, and that passes when IsIn is false.
			has = false;
			// The caster is looked up by its ID through Character.GetCharacter rather than cast
			// directly.
			var hero = Client.Character.Character.GetCharacter(caster.GetID()) as Client.Character.Hero;
			if( hero != null )
			{
				var player = hero.GetOwnerPlayer();
				if( player != null)
				{
					has = player.HasHeroInTroopByCfgId(HeroId);
				}
			}
		}
		
		public override void ReadBinary( System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			// The binary order is IsIn, then HeroId.
			IsIn = reader.ReadBoolean();
			HeroId = reader.ReadInt32();
		}
		
		public override void WriteBinary( System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(IsIn);
			writer.Write(HeroId);
		}
		
		public override void ReadXml(System.Xml.XmlElement element)
		{
			base.ReadXml (element);
			IsIn = Unique.Xml.XmlIO.ImportBooleanAttribute (element, "IsIn");
			HeroId = Unique.Xml.XmlIO.ImportInt32Attribute (element, "HeroId");
		}
		
		public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
		{
			base.WriteXml (doc, element);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "IsIn", IsIn);
			Unique.Xml.XmlIO.ExportAttribute(doc, element, "HeroId", HeroId);
		}
	}
}
