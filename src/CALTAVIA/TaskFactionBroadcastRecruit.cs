/*
 * Publishes a faction recruit message. The constructor keeps the sender id, name, VIP level, text
 * and role image, and RemoteTaskBegin packs them into FactionRecruitPublish. The result carries
 * the last publish time returned by the server.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionBroadcastRecruit : NetworkCommitTask
	{
		public class Result
		{
			public long LastSentAt { get; set; }
		}

		private long playerId;
		private string playerName;
		private int vipLevel;
		private string message;
		private Octets roleImage;

		public TaskFactionBroadcastRecruit(long playerId, string name, int vipLevel, string message, Octets roleImage)
		{
			this.playerId = playerId;
			playerName = name;
			this.vipLevel = vipLevel;
			this.message = message;
			this.roleImage = roleImage;
		}

		protected override void RemoteTaskBegin()
		{
			// The chat channel is not a constructor parameter; it is read from
			// Config.factionconst.recruit_broadcast_channel and cast to int.
			var p = new FactionRecruitPublish
			{
				src_roleid = playerId,
				src_rolename = playerName,
				vip_level = vipLevel,
				chat_channel = (int)Config.factionconst.recruit_broadcast_channel,
				msg = message,
				data = roleImage,
			};

			Send(p, true, false);
		}

		private void OnFactionRecruitPublish_Re(FactionRecruitPublish_Re p)
		{
			SetFinishAccept(new Result { LastSentAt = p.last_recruit_publish_time });
		}
	}
}
