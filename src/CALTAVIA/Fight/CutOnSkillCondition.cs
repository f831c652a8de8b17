/*
 * Skill condition that ignores the target list. Each _Calculate decides whether the cut animation
 * is on and stores the answer in cutOn. _CheckResult then returns that flag, or its negation when
 * Has is false, whatever ID it is given.
 */
namespace CALTAVIA.Fight
{
	
	internal class CutOnSkillCondition : SkillCondition
	{
		private bool cutOn = false;
		public bool Has = true;
		
		public CutOnSkillCondition() : base(SkillConditionType.CutOn)
		{}
		
		protected override bool _CheckResult( int id)
		{
			if( Has )
				return cutOn;
			return !cutOn;
		}
		
		public override void _Calculate(ISkillCaster caster, ISkill skill)
		{
			// The tests run in order. PVP, co-op battle and faction-routine stages turn the flag
			// off first. Next, a hero caster whose camp EffectData.IsEnemy treats as hostile to
			// Good turns it off. After that the settings decide: the flag is on if cut animation
			// is enabled or this skill ID is being cast for the first time. It is off when no
			// settings instance exists.
			if( StageManager.Instance.IsPVP()
				|| StageManager.Instance.IsCoopBattle()
				|| StageManager.Instance.IsFactionRoutine() )
				cutOn = false;
			else if( caster.IsHero() && EffectData.IsEnemy(EffectCampType.Good, caster.GetCampType()) )
				cutOn = false;
			else if( Bean<SettingsMan>.Instance != null )
				cutOn = Bean<SettingsMan>.Instance.CutAnimationEnabled
							|| Bean<SettingsMan>.Instance.FirstTimeToCastSkill( skill.ID );
			else
				cutOn = false;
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
