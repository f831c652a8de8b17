/*
 * Keeps the client's user and role identity and drives the role lifecycle. It copies user id, role
 * id and sync versions from the sync layer's login event into the shared user run data, and clears
 * that data on logout. Commit methods build role login, create, delete, rename and tutorial tasks,
 * attach a receive handler and queue them on the task layer. Each handler updates the shared run
 * data or settings from the server result and then raises the matching event. It also collects
 * extra role-login sync task factories from C# and Lua and relays debug command results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using LANRAREL.Realm;
using CALTAVIA.Net;
using CALTAVIA;

namespace CALTAVIA
{
	public class UserMan : Bean<UserMan>
	{
        //server sync event
        public FFAction OnTutorialFinished = null;

        public FFAction<long> OnRoleCreateSuccess; //roleid
        public FFAction<RejectReason> OnRoleCreateFailed;
        public FFAction<long> OnRoleDeleteSuccess; //roleid
        public FFAction<bool, string> onRoleRenameReturn; //success, newName
        public FFAction<NetRoleData> OnRoleBasicLoginSuccess;
        public FFAction<NetRoleData> OnRoleLoginSuccess;
        public FFAction<RejectReason> OnRoleLoginFailed;
        public FFAction<NetRoleData> OnDebugCommandSuccess;
        public FFAction<NetRoleData> OnDebugCommandSuccessOver;
		public FFAction<long, String> OnHeroFightPowerDebugRet;
		public FFAction<String> OnFactionCSWarChampionSetDebugRet;	/* extra_info */
		public FFAction<String> OnFactionCSWarApplySetDebugRet;	/* extra_info */
        public FFAction OnUserLogout;
        public FFAction OnEnterMainCity;
		
        private DataUserRun dataRun;
        public bool IsInLoginEvent;

        /// <summary>
        /// Factories registered from C# and from Lua are kept apart so ClearRoleLoginSyncsInLua can
        /// drop the Lua ones without touching the C# ones.
        /// </summary>
        private readonly List<Func<NetworkTask>> roleLoginSyncs = new List<Func<NetworkTask>>();
        private readonly List<Func<NetworkTask>> roleLoginSyncsInLua = new List<Func<NetworkTask>>();
        private NetworkMan net;
        public bool isNewRole = false;
		/* 是否是第一次进入游戏(如果是断线重连则不是) */
		public bool HasOnceEnterGame = false;

        /// <summary>
        /// dataRun is cached before the login and logout handlers are subscribed, since both write
        /// through it.
        /// </summary>
        public override void OnInit()
        {
            net = Bean<NetworkMan>.Instance;
            isNewRole = false;

            dataRun = Singleton<DataRun>.Instance.user;

            CALTAVIA.Net.SyncLayer manager = Bean<CALTAVIA.Net.SyncLayer>.Instance;
            manager.OnUserLoginSuccess += OnRecvUserLogin;
            manager.OnUserLogout += OnRecvUserLogout;
        }

        [NoToLua]
        public void RegisterRoleLoginSync(Func<NetworkTask> commit)
        {
            roleLoginSyncs.Add(commit);
        }

        public void RegisterRoleLoginSyncFromLua(Func<NetworkTask> commit)
        {
            roleLoginSyncsInLua.Add(commit);
        }
        public List<Func<NetworkTask>> GetSyncCommits()
        {
            // Union keeps C# factories first, then Lua ones, and drops any delegate equal to one
            // already present, such as the same method on the same target registered twice; a new
            // list is returned on each call.
            return roleLoginSyncs.Union(roleLoginSyncsInLua).ToList();
        }
        public void ClearRoleLoginSyncsInLua()
        {
            roleLoginSyncsInLua.Clear();
        }

        public bool HasUser()
        {
            // A null user id means no user is logged in; a role id of 0 means no role, which is
            // what RecvRoleDelete sets.
            return dataRun.userid != null;
        }
        public string GetUserId()
        {
            return dataRun.userid;
        }
        public bool HasRole()
        {
            return dataRun.roleid != 0;
        }
        public long GetRoleId()
        {
            return dataRun.roleid;
        }
        public bool IsHostRole(long role_id)
        {
            return dataRun.roleid == role_id;
        }

        public string GetSyncVersion(string key)
        {
            // Returns null when no version data has been received from a user login.
            if (dataRun.version == null) return null;
            return dataRun.version.GetVersion(key);
        }
        public void SetSyncVersion(string key, string version)
        {
            if (dataRun == null || dataRun.version == null) return;
            dataRun.version.SetVersion(key, version);
        }

        /// <summary>
        /// Both general success events fire first with the saved role data; the two specific
        /// callbacks fire only when exactly one entry was sent and its key matches, and they pass
        /// along the response's extra info.
        /// </summary>
        public void HandleDebugCommand(DebugCommand_Re re, List<GDebugCommandEntry> entries, NetRoleData save)
        {
            if (OnDebugCommandSuccess != null) OnDebugCommandSuccess(save);
            if (OnDebugCommandSuccessOver != null) OnDebugCommandSuccessOver(save);
			if (OnHeroFightPowerDebugRet != null ) {
				if (entries != null && entries.Count == 1 && entries[0].key == 9 ) OnHeroFightPowerDebugRet(entries[0].id, re.extraInfo);
			}

			if (OnFactionCSWarApplySetDebugRet != null ) {
				if (entries != null && entries.Count == 1 && entries[0].key == 116 ) OnFactionCSWarApplySetDebugRet(re.extraInfo);
			}
        }

        /// <summary>
        /// True only when a role exists and the day containing its data refresh time differs from
        /// today, meaning the role data was last refreshed on another day.
        /// </summary>
        public bool NeedSpanDayReLogin()
        {
            if (!HasRole()) return false;
            long roleDataTime = Singleton<DataRun>.Instance.role.role_data_refresh_time;
            var roleDataDay = Bean<TimeMan>.Instance.BeginningOfDay(roleDataTime);
            return roleDataDay != Bean<TimeMan>.Instance.BeginningOfToday();
        }

        public TaskRoleLogin CommitRoleLogin()
        {
            // Both callbacks are attached before the task is queued, so neither result can be
            // missed.
            TaskRoleLogin sync = new TaskRoleLogin(true);
            sync.OnRoleBasicLogin(RecvRoleBasicLogin);
            sync.OnFinish(RecvRoleLogin);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(sync);
            return sync;
        }
		public TaskRoleCreate CommitRoleCreate(string name, string inviteCode, int career, int sex, int hairId, int hairColorId, int faceId, int voiceId) // 角色昵称，推荐码，职业，性别，发型id，发色，脸型，声音
        {
            TaskRoleCreate sync = new TaskRoleCreate(name, inviteCode, career, sex, hairId, hairColorId, faceId, voiceId);
            sync.OnFinish(RecvRoleCreate);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(sync);
            return sync;
        }
		public TaskRoleCreate CommitRoleCreate(string inviteCode, int career, int sex, int hairId, int hairColorId, int faceId, int voiceId)
		{
            // Builds a placeholder name from the MD5 string of a fresh Guid, cut to the configured
            // maximum half-length; that length must not exceed the MD5 string's length or
            // Substring throws, and an empty result trips the assert. No invite code is sent.
            Guid uuid = Guid.NewGuid();
            string uuidString = MD5Utils.Md5ToString(uuid.ToByteArray());
            string subString = uuidString.Substring(
                0, Config.roleconst.max_name_half_length);
            Global.Assert(!string.IsNullOrEmpty(subString));
            return CommitRoleCreate(subString, "", career, sex, hairId, hairColorId, faceId, voiceId);
		}
        public TaskRoleDelete CommitRoleDelete()
        {
            // Returns null without a role; otherwise the newbie battle flag and local settings are
            // reset before the request is queued, whatever the server later answers.
            if (!HasRole()) return null;
            Bean<SettingsMan>.Instance.SetNewBieBattle1Finished(Singleton<DataRun>.Instance.server.connected, false);
            Bean<SettingsMan>.Instance.ClearLocalSetting();
            TaskRoleDelete sync = new TaskRoleDelete(GetRoleId());
            sync.OnFinish(RecvRoleDelete);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(sync);
            return sync;
        }
        public TaskRoleRename CommitRoleRename(string newName)
        {
            TaskRoleRename sync = new TaskRoleRename(newName);
            sync.OnFinish(RecvRoleRename);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(sync);
            return sync;
        }
        public TaskTutorialSet CommitTutorialSet()
        {
            if (!HasRole()) return null;
            TaskTutorialSet sync = new TaskTutorialSet(Singleton<DataRun>.Instance.role.tutorial);
            sync.OnFinish(RecvTutorialSet);
            Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(sync);
            // The Changed flag is cleared as soon as the request is queued, not when the server
            // confirms it.
            Singleton<DataRun>.Instance.role.tutorial.Changed = false;
            return sync;
        }

        /// <summary>
        /// Runs on the sync layer's user login: user id, role id and version data all come from the
        /// server.
        /// </summary>
        private void OnRecvUserLogin(DataServer dataServer, DataUserVersion dataVersion)
        {
            dataRun.userid = dataServer.userid;
            dataRun.roleid = dataServer.roleid;
            dataRun.version = dataVersion;
        }
        private void OnRecvUserLogout(RejectReason reason)
        {
            // The logout event fires before the data is cleared so handlers can still read the
            // user, and only if a user was recorded.
            if (HasUser() && OnUserLogout != null) OnUserLogout();
            dataRun.Clear();
        }
        private void RecvRoleCreate(NetworkTask t)
        {
            // The error is read from t rather than task, so the failure path still works if the
            // cast failed.
            TaskRoleCreate task = t as TaskRoleCreate;
            if (task != null && task.IsAccpeted)
            {
                TaskRoleCreate.Result result = (TaskRoleCreate.Result)task.GetResult();
                dataRun.roleid = result.roleid;
                if (OnRoleCreateSuccess != null) OnRoleCreateSuccess(result.roleid);
                // Female roles get the female default chat bubble; none, male and any other value
                // fall through to the male default. The edited setting is then assigned back
                // through the property.
                var setting = Bean<SettingsMan>.Instance.ChatSetting;
                setting.gender = (Gender)result.sex;
                switch (setting.gender)
                {
                    case Gender.GENDERTYPE_NONE:
                    case Gender.GENDERTYPE_MALE:
                    default:
                        setting.BubbleStyleId = Config.chatconst.default_male_chat_bubble_style_id;
                        break;
                    case Gender.GENDERTYPE_FEMALE:
                        setting.BubbleStyleId = Config.chatconst.default_female_chat_bubble_style_id;
                        break;
                }
                Bean<SettingsMan>.Instance.ChatSetting = setting;
            }
            else
            {
                if (OnRoleCreateFailed != null) OnRoleCreateFailed(t.GetError());
            }
        }
        /// <summary>
        /// All received role data is stored in the shared run data before the event fires, so
        /// handlers see the new state.
        /// </summary>
        private void RecvRoleBasicLogin(long serverBornTime, NetRoleData data)
        {
            Singleton<DataRun>.Instance.server.connected.bornTime = serverBornTime;
            Singleton<DataRun>.Instance.heroes.SetData(data.heroes);
            Singleton<DataRun>.Instance.role.SetData(data.role);
            Singleton<DataRun>.Instance.trials.SetData(data.trial);
            Singleton<DataRun>.Instance.teamDungeon.SetData(data.teamDungeon);
            Singleton<DataRun>.Instance.titles.SetData(data.titles); // 称号
            try
            {
                // IsInLoginEvent is true only while the handlers run and is reset in finally even
                // if one throws.
                IsInLoginEvent = true;
                if (OnRoleBasicLoginSuccess != null) OnRoleBasicLoginSuccess(data);
            }
            finally
            {
                IsInLoginEvent = false;
            }
        }
        private void RecvRoleLogin(NetworkTask t)
        {
            TaskRoleLogin task = t as TaskRoleLogin;
            // Only TaskRoleLogin tasks are expected here; the cast result is used without a
            // further null check.
            Global.Assert(task != null);
            
            if (task.IsAccpeted)
            {
                TaskRoleLogin.Result result = (TaskRoleLogin.Result)task.GetResult();
                try
                {
                    // HasOnceEnterGame is set on the first accepted login and is never reset in
                    // this class.
                    IsInLoginEvent = true;
					// 是否是第一次进入游戏(如果是断线重连则不是)
					HasOnceEnterGame = true;
                    if (OnRoleLoginSuccess != null) OnRoleLoginSuccess(result.role);
                    try
                    {
                        // A null role name is stored as empty, and any exception here is swallowed
                        // so saving the name cannot interrupt the login event.
                        Bean<SettingsMan>.Instance.LastLoginRoleName = result.role.role.name ?? string.Empty;
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    IsInLoginEvent = false;
                }
            }
            else
            {
                if (OnRoleLoginFailed != null) OnRoleLoginFailed(t.GetError());
            }
        }

        private void RecvRoleDelete(NetworkTask t)
        {
            TaskRoleDelete task = t as TaskRoleDelete;
            // Rejected deletions raise no event and leave the role id unchanged.
            if (task != null && task.IsAccpeted)
            {
                TaskRoleDelete.Result result = (TaskRoleDelete.Result)task.GetResult();
                // Role id 0 makes HasRole false again.
                dataRun.roleid = 0;

                var servers = Bean<SettingsMan>.Instance.LoginedServersId;
                if (null != servers && 0 != servers.Count)
                {
                    // The first saved server entry, not necessarily the selected one, is recorded
                    // as the deleted server; the selected server's entry is then removed, and
                    // settings are saved only if it was found.
                    Bean<SettingsMan>.Instance.dataSaveGlobal.serverIdWeDeleted = servers[0].Key;
                    int index = servers.FindIndex(o => o.Key == Bean<ServerMan>.Instance.GetSelectedServer().serverid);
                    if (-1 != index)
                    {
                        servers.RemoveAt(index);
                        Bean<SettingsMan>.Instance.SaveGlobal();
                    }
                }
                if (OnRoleDeleteSuccess != null) OnRoleDeleteSuccess(result.roleid);
            }
        }

        private void RecvRoleRename(NetworkTask t)
        {
            TaskRoleRename sync = t as TaskRoleRename;
            if (sync != null && sync.IsAccpeted) 
            {
                TaskRoleRename.Result result = (TaskRoleRename.Result)sync.GetResult();

                // The role's rename count and name and the item cost are applied locally before
                // listeners are told; a rename count of 0 or less trips the assert.
                Bean<RoleMan>.Instance.GetRole().rename_count = result.rename_count;
                Bean<RoleMan>.Instance.GetRole().name = result.new_name;
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);
                Global.Assert(result.rename_count > 0);
                if (onRoleRenameReturn != null)
                {
                    onRoleRenameReturn(true, result.new_name);
                }
            }
            else
            {
                // Failure reports false with an empty name.
                if (onRoleRenameReturn != null) onRoleRenameReturn(false, "");
            }
        }

        private void RecvTutorialSet(NetworkTask t)
        {
            TaskTutorialSet sync = t as TaskTutorialSet;
            if (sync != null && sync.IsAccpeted) 
            {
                TaskTutorialSet.Result result = (TaskTutorialSet.Result)sync.GetResult();
                // The server's tutorial state replaces the local one before OnTutorialFinished
                // fires; rejections are ignored.
                Singleton<DataRun>.Instance.role.tutorial.Set(result.tuturial);
                if (OnTutorialFinished != null) OnTutorialFinished();
            }
        }
    }
}
