/*
 * Uses items by sending a map from item uuid to count together with an item id. The single-item
 * constructor builds a one-entry map with count 1. The map constructor takes the caller's map as
 * it is and defaults the id to 0. Only the reply's item_bonus is placed in the result.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskItemUse : NetworkCommitTask
	{
		public class Result
		{
			public LANRAREL.Realm.GCostOrBonusResult changes;
			public List<GRoleBagItemChange> bagChanges;
		}
		
		private readonly Dictionary<long, int> items;
		private readonly int item_id;
		public TaskItemUse(long uuid, int id)
		{
			items = new Dictionary<long, int>();
			items.Add(uuid, 1);
			item_id = id;
		}
		public TaskItemUse(Dictionary<long, int> items, int id = 0)
		{
			this.items = items;
			this.item_id = id;
		}

		protected override void RemoteTaskBegin()
		{
			var use = new ItemUse()
			{
				uuidList = items,
				id = item_id
			};
			Send(use, true, false);
		}

		private void OnItemUse_Re(ItemUse_Re re)
		{
			Result result = new Result()
			{
				changes = re.item_bonus,
			};
			SetFinishAccept(result);
		}
	}
}
