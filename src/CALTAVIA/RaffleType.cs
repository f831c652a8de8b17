namespace CALTAVIA
{
	/// <summary>
	/// 抽奖类型: the key of the raffle table.
	/// </summary>
	public enum RaffleType
	{
		CrystalTransport,
	}
}
