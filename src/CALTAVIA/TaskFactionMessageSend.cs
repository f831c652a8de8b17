/*
 * Sends a message to a faction through FactionMessageSend with the faction id and text. The
 * reply's contents are not used, and the task finishes with null.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionMessageSend : NetworkCommitTask
	{
		private long factionId;
		private string message;

		public TaskFactionMessageSend(long factionId, string message)
		{
			this.factionId = factionId;
			this.message = message;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMessageSend
			{
				factionid = factionId,
				message = message,
			};

			Send(p, true, false);
		}

		private void OnFactionMessageSend_Re(FactionMessageSend_Re p)
		{
			SetFinishAccept(null);
		}
	}
}
