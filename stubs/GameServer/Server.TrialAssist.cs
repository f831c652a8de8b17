// Stand-in for the game's server: the hero trial's assist screen. HeroTrialAssistInfo gives each asked role
// (the online members of the asker's faction) as idle: no role assists another here, as nothing the client sends
// accepts a request (Server.Trial.cs: HeroTrialAssistPartner gives no partner). HeroTrialAssistRequest tells the
// asked role, if online, who asks (HeroTrialAssistRequestNotify) and answers it asked, or offline.
// Plain: no level, round, faction or count rule is checked (the client checks what it checks).
using LANRAREL.IO;
using LANRAREL.Realm;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// HeroTrialAssistRequest_Re.assist_retcode of an asked role that is offline (0) and of one that is
		/// asked and has not answered yet (the client's AssistStatus.AGREE_NO_RESPONSE).
		/// </summary>
		public const int AssistOffline = 0;
		public const int AssistAsked = 3;

		/// <summary>
		/// The client's AssistStatus of a role that assists no one (IDLE).
		/// </summary>
		public const int AssistIdle = 0;

		private Protocol OnHeroTrialAssistInfo(HeroTrialAssistInfo p)
		{
			var re = new HeroTrialAssistInfo_Re();
			foreach (long uuid in p.role_uuids)
				re.assist_info_list.Add(new GHeroTrialAssistInfo { role_uuid = uuid, assist_status = AssistIdle });
			return re;
		}

		private Protocol OnHeroTrialAssistRequest(GRoleData role, HeroTrialAssistRequest p)
		{
			lock (mutex)
			{
				if (!onlineRoles.ContainsKey(p.role_uuid))
					return new HeroTrialAssistRequest_Re { assist_retcode = AssistOffline };
				Push(p.role_uuid, new HeroTrialAssistRequestNotify { role_uuid = role.rolebase.roleid });
				return new HeroTrialAssistRequest_Re { assist_retcode = AssistAsked };
			}
		}
	}
}
