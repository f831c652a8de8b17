namespace Client.Character
{
	/// <summary>
	/// Index into a hero's active skill list (Hero.GetActiveSkill). Specialty is the first,
	/// the skill on key A (SkillEnum.ActiveSkill0).
	/// </summary>
	public enum ActiveSkillIndex
	{
		Specialty = 0,
	}
}
