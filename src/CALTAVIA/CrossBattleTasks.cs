using System.Collections.Generic;
using LANRAREL.Realm;
using LitJson;


namespace CALTAVIA
{
	// ----------------------------------------------------------------
	/// <summary>
	/// 获取组队战斗副本上一场战斗的状态
	/// </summary>
	public class TaskMultiBattleDungeonLastBattleStatusQuery : NetworkCommitTask
	{
		private long battleID;
		
		/// <summary>
		/// 构造函数，初始化入参
		/// </summary>
		/// <param name="battleID"></param>
		public TaskMultiBattleDungeonLastBattleStatusQuery(long battleID)
		{
			this.battleID = battleID;
		}

		/// <summary>
		/// 发送协议
		/// </summary>
		protected override void RemoteTaskBegin()
		{
			// Only the battle ID is sent; the reply carries its own battle ID back so the caller
			// can match it to the battle it asked about.
			MultiBattleDungeonLastBattleStatusQuery readyFightProtocol = new MultiBattleDungeonLastBattleStatusQuery();
			readyFightProtocol.battleId = battleID;
			Send(readyFightProtocol);
		}

		/// <summary>
		/// 组队战斗副本战斗状态查询回调
		/// </summary>
		/// <param name="_proto"></param>
		private void OnMultiBattleDungeonLastBattleStatusQuery_Re(MultiBattleDungeonLastBattleStatusQuery_Re _proto)
		{
			Result result = new Result();
			result.battleID = _proto.battleId;
			// Status 0 and 1 both mean the battle is over; only 1 is a win. Any other status
			// leaves finished and win false, so the battle counts as still running.
			result.finished = _proto.status == 0 || _proto.status == 1;  // 战斗结束
			result.win = _proto.status == 1;  // 战斗胜利
			// 副本结束奖励
			result.dungeonOverAwardList = _proto.reward;
			SetFinishAccept(result);
		}

		public class Result
		{
			/// <summary>
			/// Battle ID，调用服务器本场战斗记录查询接口校验
			/// </summary>
			public long battleID = 0;

			/// <summary>
			/// 战斗是否结束
			/// </summary>
			public bool finished = false;

			/// <summary>
			/// 战斗是否胜利
			/// </summary>
			public bool win = false;

			/// <summary>
			/// 副本结束时额外奖励
			/// </summary>
			public List<GCostOrBonusResult> dungeonOverAwardList = null;
		}
	}


	// ----------------------------------------------------------------
	/// <summary>
	/// 默契战斗任务
	/// </summary>
	public class TaskTeamDungeonObtainFirstPassReward : NetworkCommitTask
	{
		// 组队战副本id
		private readonly int _dungeonId;

		/// <summary>
		/// 构造函数，初始化入参
		/// </summary>
		/// <param name="dungeon_id"></param>
		public TaskTeamDungeonObtainFirstPassReward(int dungeon_id)
		{
			_dungeonId = dungeon_id;
		}

		/// <summary>
		/// 发送协议
		/// </summary>
		protected override void RemoteTaskBegin()
		{
			TeamDungeonObtainFirstPassReward teamFightDungeonEnterBattleProtocol = new TeamDungeonObtainFirstPassReward();
			teamFightDungeonEnterBattleProtocol.dungeon_id = _dungeonId;
			Send(teamFightDungeonEnterBattleProtocol);
		}

		/// <summary>
		/// 领取组队副班通关奖励
		/// </summary>
		/// <param name="_proto"></param>
		private void OnTeamDungeonObtainFirstPassReward_Re(TeamDungeonObtainFirstPassReward_Re _proto)
		{
			// The dungeon ID is taken from the reply rather than from _dungeonId, so the result
			// reflects what the server actually rewarded.
			Result result = new Result();
			result.dungeonId = _proto.dungeon_id;
			result.bonus_result = _proto.dungeon_first_pass_award;
			SetFinishAccept(result);
		}

		public class Result
		{
			/// <summary>
			/// 组队副本id
			/// </summary>
			public int dungeonId = 0;

			/// <summary>
			/// 副本领奖结果
			/// </summary>
			public GCostOrBonusResult bonus_result = null;
		}
	}


	// ----------------------------------------------------------------
	/// <summary>
	/// 默契副本复活
	/// </summary>
	public class TaskTeamDungeonRoleRelive : NetworkCommitTask
	{
		/// <summary>
		/// 构造函数，初始化入参
		/// </summary>
		public TaskTeamDungeonRoleRelive()
		{
		}

		/// <summary>
		/// 发送协议
		/// </summary>
		protected override void RemoteTaskBegin()
		{
			// The request has no fields; the server identifies the role from the session.
			MultiBattleDungeonRoleRelive teamFightDungeonRoleFasterReliveProtocol = new LANRAREL.Realm.MultiBattleDungeonRoleRelive();
			Send(teamFightDungeonRoleFasterReliveProtocol);
		}

		/// <summary>
		/// 请求复活回调
		/// </summary>
		/// <param name="_proto"></param>
		private void OnMultiBattleDungeonRoleRelive_Re(MultiBattleDungeonRoleRelive_Re _proto)
		{
			// relive is set true only when the reply arrives, so a false value never reaches the
			// caller through this handler.
			Result result = new Result();
			result.relive = true;
			SetFinishAccept(result);
		}

		public class Result
		{
			/// <summary>
			/// 复活重进协议
			/// </summary>
			public bool relive = false;
		}
	}
}
