/*
 * Two plunder tasks. One asks for opponents for a set of fragment ids, optionally including
 * robots, and returns past plunder loss records, player opponents and robots. The other fetches
 * only the loss records.
 */
using System.Collections.Generic;

using LANRAREL.Realm;

namespace CALTAVIA
{

	public class TaskPlunderMatchOpponent : NetworkCommitTask
	{
		/// <summary>
		/// Kept public for the caller's use; it is not part of the request, where only fragment_ids
		/// and receive_robots are sent.
		/// </summary>
		public readonly ConfItemTreasure treasure;
		private readonly bool receive_robots;
		private readonly List<int> fragment_ids;

		public TaskPlunderMatchOpponent(ConfItemTreasure treasure, List<int> fragment_ids, bool receive_robots = false)
		{
			this.treasure = treasure;
			this.fragment_ids = fragment_ids;
			this.receive_robots = receive_robots;
		}
		
		protected override void RemoteTaskBegin()
		{
			PlunderMatchOpponent proto;
			proto = new PlunderMatchOpponent();
			proto.treasure_ids = fragment_ids;
			proto.receive_robots = receive_robots;
			Send(proto);
		}
		
		private void OnPlunderMatchOpponent_Re(PlunderMatchOpponent_Re p)
		{
			Result result = new Result();
			// The robot flag is echoed from the task so the caller knows whether robots were asked
			// for.
			result.receive_robots = receive_robots;
			result.plundered_battle_records = p.plundered_battle_records;
			result.roles = p.roles;
			result.robots = p.robots;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public bool receive_robots = false;
			public List<GPlunderLoseRecord> plundered_battle_records = null;
			public List<GSimplePlunderOpponent> roles = null;
			public List<GSimpleRoleInfo> robots = null;
		}
	}


	public class TaskPlunderRecords : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			PlunderLoseRecordsGet proto;
			proto = new PlunderLoseRecordsGet();
			Send(proto);
		}

		private void OnPlunderLoseRecordsGet_Re(PlunderLoseRecordsGet_Re p)
		{
			Result result = new Result();
			result.plundered_battle_records = p.plunder_lose_record;
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public List<GPlunderLoseRecord> plundered_battle_records = null;
		}
	}
}
