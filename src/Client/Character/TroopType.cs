namespace Client.Character
{
	/// <summary>
	/// The slot a hero is created into in its player's hero list (Player.CreateHero's index).
	/// Normal is the first slot, the one that becomes the avatar.
	/// </summary>
	public static class TroopType
	{
		public const int Normal = 0;
	}
}
