/*
 * Asks the server to apply a body change tied to a task, sending the npc id, card id and task id.
 * The result takes the changed npc and card ids from the reply. It derives stop_change_npc_time by
 * dividing close_time by 1000, so 90000 becomes 90.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskForceChange : NetworkCommitTask
	{
		private int change_npc_id;
		private int change_card_id;
		private int task_id;
		public class Result
		{
			public int change_npc_id = 0;
			public int change_card_id;

			public long stop_change_npc_time = 0;
		}

		public TaskForceChange(int change_npc_id, int change_card_id, int task_id)
		{
			this.change_npc_id = change_npc_id;
			this.task_id = task_id;
			this.change_card_id = change_card_id;
		}

		protected override void RemoteTaskBegin()
		{
			var change = new TaskChangeBody()
			{
				change_npc_id = change_npc_id,
				change_card_id = change_card_id,
				task_id = task_id
			};
			Send(change, true, false);
		}

		private void OnTaskChangeBody_Re(TaskChangeBody_Re re)
		{
			Result result = new Result()
			{
				stop_change_npc_time = re.close_time / 1000,
				change_npc_id = re.change_npc_id,
				change_card_id = re.change_card_id,
			};

			SetFinishAccept(result);

		}
	}
}
