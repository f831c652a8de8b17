namespace Client.Character
{
	/// <summary>
	/// A hero's slot in its player's team: First is the avatar, then the partners.
	/// The value is the slot index (Player.GetHero) and the fight screen's hero panel index.
	/// </summary>
	public enum HeroIndex
	{
		First = 0,
		Second,
		Third,
		MaxNum
	}
}
