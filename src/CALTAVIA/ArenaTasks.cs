/*
 * Three arena request tasks. Each builds one request message in RemoteTaskBegin and sends it. Its
 * reply handler then turns the reply into a nested Result and hands it to SetFinishAccept. Battle
 * records and opponents are converted through NetDataUtil, while the award result and claimed ids
 * are passed on as the reply holds them.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LitJson;


namespace CALTAVIA
{
	public class TaskArenaBattleRecordList : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			ArenaBattleRecordList proto;
			proto = new ArenaBattleRecordList();
			Send(proto);
		}
		
		private void OnArenaBattleRecordList_Re(ArenaBattleRecordList_Re p)
		{
			Result result = new Result();
			result.historyReCords = NetDataUtil.ToArenaFightHistoryItemDataList(p.arena_battle_records);
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public List<DataArenaFightHistoryItemData> historyReCords = null;
		}
	}
	
	
	public class TaskArenaHistoryTopAward : NetworkCommitTask
	{
		/// <summary>
		/// Public, so it can be changed after construction; the value held when RemoteTaskBegin
		/// runs is the one sent as award_id.
		/// </summary>
		public int awardId;
		public TaskArenaHistoryTopAward(int id)
		{
			awardId = id;
		}
		protected override void RemoteTaskBegin()
		{
			ArenaHistoryTopAward proto;
			proto = new ArenaHistoryTopAward();
            proto.award_id = awardId;
			Send(proto);
		}
		
		private void OnArenaHistoryTopAward_Re(ArenaHistoryTopAward_Re p)
		{
			Result result = new Result();
			result.item_bonus = p.item_bonus;
			result.arenaHighRankAwardGotList = p.obtain_ids;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public GCostOrBonusResult item_bonus = null;
			public List<int> arenaHighRankAwardGotList = null;
		}
	}
	
	
	public class TaskArenaMatchOpponent : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			ArenaMatchOpponent proto;
			proto = new ArenaMatchOpponent();
			Send(proto);
		}
		
		private void OnArenaMatchOpponent_Re(ArenaMatchOpponent_Re p)
		{
			Result result = new Result();
			result.curRank = p.rank;
			// Opponents are converted into a list of lists of DataArenaEnemyItem rather than a
			// flat list, so callers index a group first and then an enemy.
			result.enemyDatas = NetDataUtil.ToDataArenaEnemyItemGroupList(p.opponents);
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public int curRank = 0;
			public List<List<DataArenaEnemyItem>> enemyDatas = null;
		}
	}
}
