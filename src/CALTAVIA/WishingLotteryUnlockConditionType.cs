namespace CALTAVIA
{
	/// <summary>
	/// The kind of a wishing bottle lottery's unlock condition; the config holds it as a number, no code names a member.
	/// </summary>
	public enum WishingLotteryUnlockConditionType
	{
	}
}
