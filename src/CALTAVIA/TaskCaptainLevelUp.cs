/*
 * Levels up a captain by spending items. It finishes with the new level, experience and cost from
 * the reply, alongside the uuid and old level the caller supplied. One constructor takes a single
 * item id and count, and the other takes a sequence of items. RemoteTaskBegin puts whichever was
 * given into the request's cost_items.
 */
using System.Collections.Generic;
using LANRAREL;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCaptainLevelUp : NetworkCommitTask
	{
		private readonly long captainUuid;
		private readonly int oldLevel;
		/// <summary>
		/// Set only by the single-item constructor. When it is non-null, RemoteTaskBegin takes the
		/// single-item path.
		/// </summary>
		private GCaptainLevelUp gCaptainLevelUp = null;
		/// <summary>
		/// Filled by the multi-item constructor. The single-item constructor leaves it as the empty
		/// list from this initializer.
		/// </summary>
		private List<GCaptainLevelUp> gCaptainLevelUps = new List<GCaptainLevelUp>();

		public TaskCaptainLevelUp(long uuid, int _oldLevel, int captainItemId, int captainItemCount)
		{
			captainUuid = uuid;
			oldLevel = _oldLevel;

			gCaptainLevelUp = new GCaptainLevelUp();
			gCaptainLevelUp.itemId = captainItemId;
			gCaptainLevelUp.count = captainItemCount;
		}

		public TaskCaptainLevelUp(long uuid, int _oldLevel, IEnumerable<DataItem> captainItems)
		{
			captainUuid = uuid;
			oldLevel = _oldLevel;

			gCaptainLevelUps =  new List<GCaptainLevelUp>();
			foreach (DataItem item in captainItems)
			{
				gCaptainLevelUps.Add(new GCaptainLevelUp{itemId = item.id,count = item.count});
			}
		}

		protected override void RemoteTaskBegin()
		{
			CaptainLevelUp captainLevelUp = new CaptainLevelUp
			{
				captain_uuid = captainUuid,
			};
            // The single item is checked first. Because gCaptainLevelUps is non-null in every
            // instance, the else branch runs whenever gCaptainLevelUp is null.
            if (gCaptainLevelUp!=null)
            {
                captainLevelUp.cost_items.Add(gCaptainLevelUp);
            }
            else if(gCaptainLevelUps!=null)
            {
                // Replaces the request's list with this task's list, so an empty item sequence
                // sends no cost items.
                captainLevelUp.cost_items = gCaptainLevelUps;
            }

			Send(captainLevelUp);
		}

		private void OnCaptainLevelUp_Re(CaptainLevelUp_Re p)
		{
			// uuid and old_level come from the constructor, not from the reply. old_prestige is
			// not assigned here and keeps its default of 0.
			Result result = new Result
			{
				uuid = captainUuid,
				old_level = oldLevel,
				level = p.level,
				exp = p.exp,
				cost = p.cost,
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public long uuid;
			public int old_level;
			public int level;
			public long exp;
			public int old_prestige;
			public GCostOrBonusResult cost;
		}
	}
}
