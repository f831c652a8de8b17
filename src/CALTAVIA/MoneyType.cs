namespace CALTAVIA
{
	/// <summary>
	/// A currency a role holds (RoleMan.AddMoney, money drops); the members are the ones the code names.
	/// </summary>
	public enum MoneyType
	{
		MONEY = 1,
		CASH,
		ATHLETICSMONEY,
		MYSTERIOUSMONEY,
		SUPER_WEAPON_MONEY,
		STOCK_FUND,
		PETCOIN,
		TOWERMONEY,
		FACTIONMONEY,
		CROSSSERVERBATTLEHONOR,
		CROSSSERVERBATTLEBATTLEVALUE,
		CROSSSERVERBATTLEREFRESHVALUE,
		FACTIONTECHPOINT,
		EIDOLONACTIVATIONCOIN,
		GEMCOIN,
		SUMMON_COIN,
	}
}
