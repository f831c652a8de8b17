/*
 * Builds the in-game debug console and later unlocks its extended pages. OnInit registers header
 * and base pages with the shared ConsoleCore and subscribes to config reload, user login and role
 * login events. Any one of three conditions unlocks the extended page set: the config's
 * enable_console flag, a server whose mode is not ModeNormal, or a GM role. ConsolePageActivity
 * draws an activity id field whose buttons build a TaskDebugCommand and commit it through
 * NetworkMan.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Net;

namespace CALTAVIA.Game
{
    #region FF扩展

    /// <summary>
    /// FF项目内部额外控制台
    /// </summary>
    public class FFConsole : Bean<FFConsole>
    {
        /// <summary>
        /// Assigned in OnInit; LoadCompleteConsole and ShowConsole both use it, so OnInit must run
        /// before either.
        /// </summary>
        private ConsoleCore core;
        /// <summary>
        /// Set on the first unlock so the extended pages are never added twice.
        /// </summary>
        private bool isCompleteConsole;

        public override void OnInit()
        {
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;

            SyncLayer sync = Bean<SyncLayer>.Instance;
            sync.OnUserLoginSuccess += OnLoginSuccess;
            UserMan user = Bean<UserMan>.Instance;
            user.OnRoleLoginSuccess += OnRoleLoginSuccess;

            core = Bean<ConsoleCore>.Instance;
            core.AddHeader(new ConsoleHeaderResolution());
            core.AddHeader(new ConsoleHeaderFps());
            core.AddHeader(new ConsoleHeaderMemory(), false);
            core.AddHeader(new ConsoleHeaderLuaMemory(), false);
            core.AddHeader(new ConsoleHeaderHeapMemory(), false);
            core.AddHeader(new ConsoleHeaderConnection());
            core.AddHeader(new ConsoleHeaderVersion());

            core.AddPage(new ConsolePageScene());
            core.AddPage(new ConsolePageLog());
            core.AddPage(new ConsolePagePerformance());
            core.AddPage(new ConsolePageAutoUpdate());
            core.AddPage(new ConsolePageGameObject());

            
        }

        private void OnConfigLoadOrReload(bool isfirstload)
        {
            // Guards against a missing env section before reading the flag.
            if(Config.env!=null && Config.env.enable_console == true)
            {
                LoadCompleteConsole();
            }
        }

        void OnLoginSuccess(DataServer server, DataUserVersion version)
        {
            // Any mode other than ModeNormal unlocks the extended pages.
            if (server.mode != DataServer.ModeNormal)
            {
                LoadCompleteConsole();
            }
        }

        void OnRoleLoginSuccess(NetRoleData data)
        {
            // A role login without role data is ignored rather than dereferenced.
            if(data.role != null && data.role.is_gm)
            {
                LoadCompleteConsole();
            }
        }

        void LoadCompleteConsole()
        {
            // Several events can reach this method, for example a GM role logging in on a
            // non-normal server, so later calls return here.
            if (isCompleteConsole)
                return;

            isCompleteConsole = true;
            // Looked up before the new pages are added so the Lua page can be passed logPage as
            // its second argument.
            ConsolePage logPage = core.FindPage(typeof(ConsolePageLog));
            //user only
            core.AddPage(new ConsolePageRole());
            core.AddPage(new ConsolePageTime());
            core.AddPage(new ConsolePageItem());
            core.AddPage(new ConsolePageBattle());
            core.AddPage(new ConsolePageHero());
            core.AddPage(new ConsolePageDungeon());
            core.AddPage(new ConsolePageFightPower());
            core.AddPage(new ConsolePageEquipment());
            core.AddPage(new ConsolePageFaction());
            core.AddPage(new ConsolePageNetwork());
            core.AddPage(new ConsolePageTest());
            core.AddPage(new ConsolePageTaskTutorial());
            core.AddPage(new ConsolePageActivity());
            core.AddPage(new ConsolePageGrading());
            core.AddPage(new ConsolePagePet());
            core.AddPage(new ConsolePageFFTest());
            core.AddPage(new ConsolePageLua(), logPage);
            core.AddPage(new ConsolePageQuickCommand());
            
            core.AddPage(new ConsolePageSDK());
            core.AddPage(new ConsolePageHomeLand());
        }

        /// <summary>
        /// 显示方法
        /// </summary>
        /// <param name="visible"></param>
        public void ShowConsole(bool visible)
        {
            // Acts only while the console is hidden, so calling ShowConsole(false) on an open
            // console leaves it open.
            if (core.IsVisible() == false)
            {
                core.SetVisible(visible);
                // Keeps the UI lock in step with the visibility just set.
                Bean<UIMan>.Instance.SetConsoleLocked(visible);
            }
        }




    }

    /// <summary>
    /// 活动Page
    /// </summary>
    public class ConsolePageActivity : ConsolePage
    {
        /// <summary>
        /// 活动id
        /// </summary>
        private int activityID = 0;
        /// <summary>
        /// 活动时间偏移
        /// </summary>
        private int activitySecondsOffset = 0;
        /// <summary>
        /// 构造方法
        /// </summary>
        public ConsolePageActivity() : base("activity") { }

        /// <summary>
        /// OnGUI
        /// </summary>
        public override void OnGUI()
        {

            GUILayout.BeginVertical("box");

            // Shared by both button handlers, which read the value current at click time.
            activityID = IntField("activityID", activityID);

            using (new GUILayout.HorizontalScope("box"))
            {
                // ClearRecord sends whatever id is entered, including the default 0, with no range
                // check.
                Button("清除记录", ClearRecord);
            }
            using (new GUILayout.HorizontalScope("box"))
            {
                activitySecondsOffset = IntField("Offset Seconds", activitySecondsOffset);
                // The lambda reads both fields when clicked, not when drawn.
                Button("时间偏移", () => ChangeActivityDate(activityID, activitySecondsOffset));
            }
            GUILayout.EndVertical();
        }

        private void ClearRecord()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();

            cmd.ClearActivityData(activityID);

            Bean<NetworkMan>.Instance.SyncCommit(cmd);

            // Shows a floating notice once the clear command has been committed.
            Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd("已发送，请重新启动客户端", GUIFloatingMessage.Cmd.MessageType.Normal));
        }

        private void ChangeActivityDate(int id , int seconds)
        {
            // Drops the request for ids of 0 or below and for offsets beyond ±31622400 seconds;
            // -31622400 passes, 31622401 does not.
            if (id <= 0 || Math.Abs(seconds) > 31622400)
                return;
            
           TaskDebugCommand cmd = new TaskDebugCommand();

            // Both the create date and the refresh date move by the same offset in one committed
            // command.
            cmd.QueueChangeActivityCreateDate(id, seconds);
            cmd.QueueChangeActivityRefreshDate(id, seconds);

            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }
    }

    #endregion
}
