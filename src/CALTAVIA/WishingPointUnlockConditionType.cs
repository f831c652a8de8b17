namespace CALTAVIA
{
	/// <summary>
	/// The kind of a wishing item's unlock condition; the config holds it as a number, no code names a member.
	/// </summary>
	public enum WishingPointUnlockConditionType
	{
	}
}
