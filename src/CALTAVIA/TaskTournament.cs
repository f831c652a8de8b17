/*
 * Tournament tasks, each sending one request and completing with a nested Result built from the
 * reply. The dan and mission award tasks echo the id they were built with beside the award from
 * the reply. The message, standard time, opponent and sync tasks take no input and copy reply
 * fields. Sync copies the whole tournament state field by field and casts the season type to
 * SeasonType, and opponent search turns the reply's opponent into a FightRoleInfo.
 */
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskTournamentGetDanAward : NetworkCommitTask
	{
		private readonly int danId;
		
		public TaskTournamentGetDanAward(int danId)
		{
			this.danId = danId;
		}
		
		protected override void RemoteTaskBegin()
		{
			TournamentDanAwardGet proto;
			proto = new TournamentDanAwardGet();
			proto.danId = danId;
			Send(proto);
		}
		
		private void OnTournamentDanAwardGet_Re(TournamentDanAwardGet_Re p)
		{
			Result result = new Result();
			// The dan id comes from this task, not from the reply, so the caller learns which
			// request the award belongs to.
			result.danId = danId;
			result.award = p.award;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public int danId = 0;
			public GCostOrBonusResult award = null;
		}
	}
	
	
	public class TaskTournamentGetMessage : NetworkCommitTask
	{
		public TaskTournamentGetMessage()
		{}
		
		protected override void RemoteTaskBegin()
		{
			TournamentMessageGet proto;
			proto = new TournamentMessageGet();
			Send(proto);
		}
		
		private void OnTournamentMessageGet_Re(TournamentMessageGet_Re p)
		{
			Result result = new Result();
			result.messages = p.messages;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public System.Collections.Generic.List<GTournamentMessage> messages = null;
		}
	}
	
	
	public class TaskTournamentGetMissionAward : NetworkCommitTask
	{
		private int missionId;
		
		public TaskTournamentGetMissionAward(int missionId)
		{
			this.missionId = missionId;
		}
		
		protected override void RemoteTaskBegin()
		{
			TournamentTaskAwardGet proto;
			proto = new TournamentTaskAwardGet();
			proto.taskId = missionId;
			Send(proto);
		}
		
		private void OnTournamentTaskAwardGet_Re(TournamentTaskAwardGet_Re p)
		{
			Result result = new Result();
			// As with dan awards, the mission id is echoed from the task's own field; in the
			// request it was sent under the name taskId.
			result.missionId = missionId;
			result.award = p.award;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public int missionId = 0;
			public GCostOrBonusResult award = null;
		}
	}
	
	
	public class TaskTournamentGetStandardTime : NetworkCommitTask
	{
		public TaskTournamentGetStandardTime()
		{}
		
		protected override void RemoteTaskBegin()
		{
			TournamentStandardTimeGet proto;
			proto = new TournamentStandardTimeGet();
			Send(proto);
		}
		
		private void OnTournamentStandardTimeGet_Re(TournamentStandardTimeGet_Re p)
		{
			Result result = new Result();
			// The standard time is passed on as the raw long the reply holds, with no conversion.
			result.standardTime = p.standardTime;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public long standardTime = 0;
		}
	}
	
	
	public class TaskTournamentOpponentFind : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			TournamentOpponentFind proto;
			proto = new TournamentOpponentFind();
			Send(proto);
		}
		
		private void OnTournamentOpponentFind_Re(TournamentOpponentFind_Re p)
		{
			Result result = new Result();
			result.skipable = p.skipable;
			// A missing opponent yields a null opponent in the result instead of an exception,
			// while skipable is copied either way.
			result.opponent = p.opponent != null ? FightRoleInfo.CreateOthersRoleInfo(p.opponent.info) : null;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public bool skipable = false;
			public FightRoleInfo opponent = null;
		}
	}
	
	
	public class TaskTournamentSync : NetworkCommitTask
	{
		public TaskTournamentSync()
		{}
		
		protected override void RemoteTaskBegin()
		{
			TournamentSync proto;
			proto = new TournamentSync();
			Send(proto);
		}
		
		private void OnTournamentSync_Re(TournamentSync_Re p)
		{
			Result result = new Result();
			result.seasonId = p.seasonId;
			result.dan = p.dan;
			result.star = p.star;
			result.battleChance = p.battleChance;
			result.credit = p.credit;
			result.lastSeasonDan = p.lastSeasonDan;
			result.isStreak = p.isStreak;
			// The id lists and histories are assigned from the reply without any conversion.
			result.danAwardIds = p.danAwardIds;
			result.highestDan = p.highestDan;
			result.todayBattleCount = p.todayBattleCount;
			result.todayWinCount = p.todayWinCount;
			result.seasonBattleCount = p.seasonBattleCount;
			result.seasonWinCount = p.seasonWinCount;
			result.finishTaskAwardIds = p.finishTaskAwardIds;
			result.histories = p.histories;
			// The season type arrives as a number and is cast to SeasonType; a number with no
			// matching member still casts and keeps its value.
			result.seasonType = (SeasonType)p.seasonType;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public int seasonId = 0;
			public int dan = 0;
			public int star = 0;
			public int battleChance = 0;
			public int credit = 0;
			public int lastSeasonDan = 0;
			public bool isStreak = false;
			public System.Collections.Generic.List<int> danAwardIds = null;
			public int highestDan = 0;
			public int todayBattleCount = 0;
			public int todayWinCount = 0;
			public int seasonBattleCount = 0;
			public int seasonWinCount = 0;
			public System.Collections.Generic.List<int> finishTaskAwardIds = null;
			public System.Collections.Generic.List<GTournamentHistory> histories = null;
			public SeasonType seasonType;
		}
	}
}
