/*
 * Holds a snapshot of one faction member's reinforcement data, copied from DataFactionMember in
 * the constructor, for use when listing hireable members.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Properties collection of Faction Reinforcement.
	/// </summary>
	public class FactionReinforceInfos
	{
		public long fightPower;
		public string todayBattleState;
		public DataHero teamLeader;
		public Client.PlayerInfo playerInfo;

		public long playerId;
		public string playerName;
		public string playerTitleName;
		public string playerTitleSprite;
		public int rankInFaction;
		public bool isReadyToHired;

		public FactionReinforceInfos(DataFactionMember memberData)
		{
			this.fightPower = memberData.FightPower;
			this.todayBattleState = string.Empty;
			this.teamLeader = memberData.LeaderHero;
			// The leader hero is dereferenced without a check, so the caller must pass a member
			// whose LeaderHero is non-null. playerInfo is built only when the leader's cfgId
			// matches the member's HeroId, and stays null otherwise.
			if (teamLeader.cfgId == memberData.HeroId)
			{
				this.playerInfo = FactionUITool.CreatePlayerInfoFromMember(memberData);
			}
			else
			{
				this.playerInfo = null;
			}
			this.playerId = memberData.PlayerId;
			this.playerName = memberData.Name;
			this.isReadyToHired = memberData.ReadyBeHired;
			// Title name and sprite are looked up only for a positive TitileId. For zero or
			// negative values both fields are set to empty strings.
			if (0 < memberData.TitileId)
			{
				this.playerTitleName = TitleTool.GetTitleNameById(memberData.TitileId);
				this.playerTitleSprite = Bean<TitleMan>.Instance.GetTitleRelatedBgSprite(memberData.TitileId);
			}
			else
			{
				this.playerTitleSprite = string.Empty;
				this.playerTitleName = string.Empty;
			}
		}
	}
}
