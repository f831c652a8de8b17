/*
 * Creates a role from the chosen name, invite code, career and appearance ids. If the server
 * rejects the request with retcode 10012, the task sends a forced login instead. OnLogin_Re then
 * wraps that login's role id in a RoleCreate_Re, so both paths finish through OnRoleCreate_Re with
 * the same result shape. Any other error goes to the base handler.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskRoleCreate : NetworkCommitTask
	{
		private string roleName;
		private string inviteCode;
		private int sex;
		private int career;
		private int faceId;
		private int hairColorId;
		private int hairId;
		private int voiceId;

		public class Result
		{
			public long roleid;
			public int sex;
		}

		public TaskRoleCreate(string roleName, string inviteCode, int career, int sex, int hairId, int hairColorId, int faceId, int voiceId)
		{
			this.roleName = roleName;
			this.inviteCode = inviteCode;
			this.career = career;
			this.sex = sex;
			this.hairId = hairId;
			this.hairColorId = hairColorId;
			this.faceId = faceId;
			this.voiceId = voiceId;
		}

		protected override void RemoteTaskBegin()
		{
			var create = new RoleCreate()
			{
				rolename = roleName,
				invite_code = inviteCode,
				sex = (byte)sex,
				career = career,
				hair_id = hairId,
				haircolor_id = hairColorId,
				face_id = faceId,
				voice_id = voiceId
			};
			Send(create, true, false);
		}

		protected override void OnErrorInfo(ErrorInfo error)
		{
			if (error.retcode == 10012)
			{
				var login = new Login()
				{
					force = 1
				};
				Send(login, true, false);
			}
			else
			{
				base.OnErrorInfo(error);
			}
		}

		private void OnRoleCreate_Re(RoleCreate_Re p)
		{
			// A zero role id fails this assertion on either path, including the forced-login path.
			Global.Assert(p.roleid != 0);
			Result result = new Result()
			{
				roleid = p.roleid,
				sex = sex
			};
			SetFinishAccept(result);
		}

		private void OnLogin_Re(Login_Re p)
		{
			RoleCreate_Re re = new RoleCreate_Re()
			{
				roleid = p.roleid
			};
			OnRoleCreate_Re(re);
		}
	}

}
