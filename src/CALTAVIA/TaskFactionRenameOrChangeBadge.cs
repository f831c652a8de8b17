/*
 * Renames a faction or changes its badge, depending on which constructor is used. Both cases send
 * FactionNameOrBadgeChange with the unused field left at its default. The result pairs the
 * DataFaction from the reply with the PatchOption the constructor chose and the reported cost.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionRenameOrChangeBadge : NetworkCommitTask
	{
		public class Result
		{
			public DataFaction Faction { get; set; }

			public DataFaction.PatchOption PatchOption { get; set; }

			public LANRAREL.Realm.GCostOrBonusResult Cost { get; set; }
		}

		public long factionId;
		public int badge;
		public string name;

		/// <summary>
		/// Set to Name by the rename constructor and to Badge by the badge constructor; the reply
		/// handler copies it into the result.
		/// </summary>
		private DataFaction.PatchOption patchOption;


		public TaskFactionRenameOrChangeBadge(long factionId, string name)
		{
			this.factionId = factionId;
			badge = 0;
			this.name = name;

			patchOption = DataFaction.PatchOption.Name;
		}

		public TaskFactionRenameOrChangeBadge(long factionId, int badge)
		{
			this.factionId = factionId;
			this.badge = badge;
			name = string.Empty;

			patchOption = DataFaction.PatchOption.Badge;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionNameOrBadgeChange
			{
				factionid = factionId,
				name = name,
				badge = badge,
			};

			Send(p, true, false);
		}

		private void OnFactionNameOrBadgeChange_Re(FactionNameOrBadgeChange_Re p)
		{
			SetFinishAccept(new Result
			{
				Faction = NetDataUtil.ToDataFaction(p.info),
				PatchOption = patchOption,
				Cost = p.cost,
			});
		}
	}
}
