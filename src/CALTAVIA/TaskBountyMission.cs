/*
 * Two bounty mission tasks, each sending an empty request and copying the reply into a Result. The
 * getter returns the mission list, mission count, last refresh time and free refresh count. The
 * refresh task returns the same counts, the new mission list and the costs charged.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LitJson;


namespace CALTAVIA
{
	/// <summary>
	/// Model_BountyMission的数据从服务器获取
	/// </summary>
	public class TaskBountyMissionGet : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			BountyMissionGet proto;
			proto = new BountyMissionGet();
            Send(proto);
		}
		
		private void OnBountyMissionGet_Re(BountyMissionGet_Re p)
		{
			Result result = new Result();
			// The reply's mission list is converted into a TrialBountyMissionItem array by
			// NetDataUtil rather than kept in its wire form.
			result.missions = NetDataUtil.ToTrialBountyMissionItemArray(p.bounty_missions);
			result.bountyCount = p.bounty_mission_count;
			result.lastRefreshTime = p.last_refresh_bounty_mission_time;
			result.freeRefreshCount = p.free_refresh_bounty_mission_count;
			SetFinishAccept(result);
		}

		public TaskBountyMissionGet()
		{ }
		
		public class Result
		{
			public TrialBountyMissionItem[] missions = null;
			public int bountyCount = 0;
			public long lastRefreshTime = 0;
			public int freeRefreshCount = 0;
		}
	}
	
	
	public class TaskBountyMissionRefresh : NetworkCommitTask
	{
		public TaskBountyMissionRefresh()
		{}
		
		protected override void RemoteTaskBegin()
		{
			BountyMissionRefresh proto;
			proto = new BountyMissionRefresh();
			Send(proto);
		}
		
		private void OnBountyMissionRefresh_Re(BountyMissionRefresh_Re p)
		{
			Result result = new Result();
			result.bountyMissionCount = p.bounty_mission_count;
			result.freeRefreshenBountyMissionCount = p.free_refresh_bounty_mission_count;
			result.bountyMissions = NetDataUtil.ToTrialBountyMissionItemArray(p.bounty_missions);
            // The costs of the refresh are assigned from the reply without conversion, as a list
            // of cost-or-bonus results.
            result.changes = p.costs;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public int bountyMissionCount = 0;
			public int freeRefreshenBountyMissionCount = 0;
			public TrialBountyMissionItem[] bountyMissions = null;
		    public List<GCostOrBonusResult> changes = null;
		}
	}
}
