/*
 * Sends a new bag order to the server and finishes with whether the server reported success. The
 * constructor copies the items into a private list, RemoteTaskBegin sends that list as a BagSort
 * request, and OnBagSort_Re turns the reply into a Result.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;

namespace CALTAVIA
{
	public class TaskBagSort : NetworkCommitTask
	{

		private List<GBagSortItem> list = new List<GBagSortItem>();

		/// <summary>
		/// Copies the items into this task's own list instead of keeping a reference to the
		/// TempList.
		/// </summary>
		public TaskBagSort(TempList<GBagSortItem> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				GBagSortItem bag = list[i];
				this.list.Add(bag);
			}
		}

		protected override void RemoteTaskBegin()
		{
			BagSort bagSort = new BagSort
			{
				bag_sort_item = list
			};
			Send(bagSort);
		}

		private void OnBagSort_Re(BagSort_Re p)
		{
			Result result = new Result
			{
				success = p.success == 1
			};
			SetFinishAccept(result);
		}
		public class Result
		{
			public bool success;
		}
	}
}
