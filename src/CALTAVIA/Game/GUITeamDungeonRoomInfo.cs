/*
 * Shows the info panel of a team dungeon room: the total reward runs left, the selected dungeon's
 * name and its plays left, plus buttons to change the dungeon or issue a world call. OnInit caches
 * the run data and the dungeon manager and wires the buttons. OnShow subscribes one handler to two
 * room events and marks the room UI as open, and OnHide reverses both, so the two calls must stay
 * paired. Every refresh, and every event, redraws the labels from the current data.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITeamDungeonRoomInfo : GUIWindow
    {
        Cmd Command { get { return this.GetCmd<Cmd>(); } }
        public class Cmd : CmdBase { public Cmd() : base(CmdID.CmdTeamDungeonRoomInfo) { }   }
        /// <summary>
        /// Currency bar command that uses the team dungeon layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdTeamDungeonRoomCurrency)
            {
                info = GUICommonCurrency.LayoutTeamDungeon;
            }
        }
		/// <summary>
		/// Opens the room framework with an adapter for duplicate rooms.
		/// </summary>
		public class CmdRoomFrame : GUIRoomFramework.Cmd
		{
			public CmdRoomFrame() : base(CmdID.CmdTeamDungeonRoomMain) 
			{
                action = new GUIRoomFramework.CmdActionOpen { adapter = new DuplicateRoomAdapter( RoomType.Duplicate ) };
			}
		}


        public UILabel leftTotalTimesLabel;
        public UILabel leftDungeonTimesLabel;
        public UILabel leftTotalAwardTimesZeroLabel;
        public UILabel dungeonNameLabel;
        public GameObject btnChoose;
        public GameObject btnWorldCall;

        /// <summary>
        /// Taken once in OnInit; selectedTeamDungeon is read from it at the time of each refresh or
        /// click, so later selection changes are still seen.
        /// </summary>
        private DataTeamDungeonRun cachedData;
        private TeamDungeonMan teamDungeonMan;

        protected override void OnInit()
        {
            base.OnInit(); 
            cachedData = Singleton<DataRun>.Instance.teamDungeon;
            teamDungeonMan = Bean<TeamDungeonMan>.Instance;
            UIEventUtils.OnClick(btnChoose, OnBtnChangeDungeon);
            UIEventUtils.OnClick(btnWorldCall, OnBtnWorldCall);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // One handler serves both events; OnHide must remove both subscriptions, or each later
            // show adds another call per event.
            Bean<RoomMan>.Instance.OnRoomRefresh += OnDuplicateChange;
            Bean<RoomMan>.Instance.OnDuplicateChange += OnDuplicateChange;
            Bean<RoomMan>.Instance.IsInRoomUI = true;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            // Redraws at once instead of waiting for the next room event.
            OnDuplicateChange();

            // Fires the page-show tutorial trigger 0.1 seconds later rather than during the
            // refresh itself.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTeamDungeonRoomInfoShow");
            }, true);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<RoomMan>.Instance.OnRoomRefresh -= OnDuplicateChange;
            Bean<RoomMan>.Instance.OnDuplicateChange -= OnDuplicateChange;
            Bean<RoomMan>.Instance.IsInRoomUI = false;
        }

        void OnDuplicateChange()
        {
            RefreshTeamDungeonRoomInfo();
        }

        void OnBtnChangeDungeon()
        {
            // Records the current dungeon as the room's dungeon and then opens the main dungeon
            // window in change mode. This assumes selectedTeamDungeon is set; if it is null,
            // reading its id throws.
            Bean<TeamDungeonMan>.Instance.roomingTeamDungeonId = cachedData.selectedTeamDungeon.id;
            Bean<UIMan>.Instance.NavigateShow(new GUITeamDungeonMain.CmdChange(cachedData.selectedTeamDungeon.id));
        }

        void OnBtnWorldCall()
        {
            Singleton<RoomItemMenu>.Instance.WorldConvene();
        }

        void RefreshTeamDungeonRoomInfo()
        {
            // Only the room master sees the button for changing the dungeon.
            btnChoose.SetActiveEx(Bean<RoomMan>.Instance.IsMaster());
            int leftrewardCount = teamDungeonMan.GetRemainTeamDungeonRewardTimes();      
            // With runs left, the count text is shown and the extra notice is cleared; with 0 (or
            // fewer), the zero-count text and the no-reward notice are shown.
            if( leftrewardCount > 0)
            {
                leftTotalTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times", leftrewardCount));
                leftTotalAwardTimesZeroLabel.SetTextEx("");
            }
            else
            {
                leftTotalTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.total.left.times.zero", leftrewardCount));
                leftTotalAwardTimesZeroLabel.SetTextEx(Locale.L("ui.team.dungeon.info.award.times.zero"));
            }

            var selectedDungeon = cachedData.selectedTeamDungeon;
            // With no selected dungeon, the name and per-dungeon count labels are blanked rather
            // than left stale.
            if (selectedDungeon != null)
            {
                // The name text includes the level at which the dungeon's module unlocks, followed
                // by the dungeon's own name.
                dungeonNameLabel.SetTextEx(Locale.L("ui.team.dungeon.room.info.dungeon.name", Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(selectedDungeon.module), selectedDungeon.Name));
                leftDungeonTimesLabel.SetTextEx(Locale.L("ui.team.dungeon.info.left.times", teamDungeonMan.GetRemainTeamDungeonPlayTimes(selectedDungeon)));
            }
            else
            {
                dungeonNameLabel.SetTextEx("");
                leftDungeonTimesLabel.SetTextEx("");
            }
        }

        /// <summary>
        /// This page offers no tutorial buttons: GetButton returns null and DoTutorialStep does
        /// nothing.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }
    }
}
