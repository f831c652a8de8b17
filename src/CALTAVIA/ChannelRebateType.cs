namespace CALTAVIA
{
	// 回归类型
	public enum ChannelRebateType
	{
		/// <summary>
		/// Starts at 1, so 0 is not a valid rebate type.
		/// </summary>
		DirectlyRebate = 1,     // 直接返利
		LevelRebate = 2,        // 等级返利
		RechargeRebate = 3,     // 充值返利
	};
}
