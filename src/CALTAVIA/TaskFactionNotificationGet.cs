/*
 * Changes a faction's notification text: the faction id and notification are sent in
 * FactionNotificationChange. The result is a DataFaction from the reply's info, flagged only with
 * PatchOption.Bulletin.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionNotificationGet : NetworkCommitTask
	{
		public class Result
		{
			public DataFaction Faction { get; set; }

			public DataFaction.PatchOption PatchOption { get; set; }
		}

		long factionId;
		string notification;

		public TaskFactionNotificationGet(long factionId, string notification)
		{
			this.factionId = factionId;
			this.notification = notification;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionNotificationChange
			{
				factionid = factionId,
				notification = notification,
			};

			Send(p, true, false);
		}

		private void OnFactionNotificationChange_Re(FactionNotificationChange_Re p)
		{
			SetFinishAccept(new Result
			{
				Faction = NetDataUtil.ToDataFaction(p.info),
				PatchOption = DataFaction.PatchOption.Bulletin,
			});
		}
	}
}
