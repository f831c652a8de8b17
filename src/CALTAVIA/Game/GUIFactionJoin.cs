/*
 * Runs the join-faction window, which has a faction list tab and a search tab, one visible at a
 * time. Clicks are wired once in OnInit, and the membership event is subscribed in OnShow and
 * dropped in OnHide. OnRefresh chooses the tab from the optional Cmd, starts a search by alias
 * when asked, and then checks tutorials. List items and quick join write
 * LastAppliedFreeJoinFactionUuid before applying. When membership is gained, the window closes and
 * announces the faction, and it opens the faction screen only for that recorded faction.
 */
using CALTAVIA.Unity;
using JetBrains.Annotations;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionJoin : GUIWindow
    {
        [SerializeField]
        private Collider buttonClose;
        
        [SerializeField]
        private GUIFactionJoinListTab joinPanel;

        [SerializeField]
        private GUIFactionJoinSearchTab searchPanel;

        [SerializeField]
        private GameObject joinTab;

        [SerializeField]
        private GameObject searchTab;

        [SerializeField]
        private GameObject joinHilite;

        [SerializeField]
        private GameObject searchHilite;

        [SerializeField]
        private GameObject tutorialBg;
        
        /// <summary>
        /// Uuid of the last faction applied to without manual approval; 0 means none since the
        /// window was shown.
        /// </summary>
        public long LastAppliedFreeJoinFactionUuid { get; set; }

        #region Overrides of GUIWindow
        protected override void OnInit()
        {
            RegisterInternalEvents();
        }

        protected override void OnShow()
        {
            this.LastAppliedFreeJoinFactionUuid = 0;
            RegisterExternalEvents();
            
        }

        protected override void OnHide()
        {
            UnregisterExternalEvents();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            
            Cmd cmd = GetCmd<Cmd>();
            // Without a Cmd, or with OpenOnFind false, the list tab is shown; otherwise the search
            // tab is shown and searched by FindAlias.
            bool findSingleFaction = null != cmd && cmd.OpenOnFind;
            SetActiveTab(!findSingleFaction);
            if (findSingleFaction)
            {
                searchPanel.Search(cmd.FindAlias);
            }
            // Tutorial checks run 0.1 s later through TimeMan; the generic wait step is tried only
            // when the forced join-faction trigger returns false.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_JOINFACTION))
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFactionJoinShow");
            });
        }
        #endregion

        #region Internal Event Handling
        private void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(this.buttonClose, OnClickButtonClose);
            UIEventUtils.OnClick(this.joinTab, OnClickTabJoin);
            UIEventUtils.OnClick(this.searchTab, OnClickTabSearch);
        }

        #region External Event Handling
        private void RegisterExternalEvents()
        {
            LocalUserFactionMan man = Bean<LocalUserFactionMan>.Instance;
            man.GainedMembership += OnGainedMembership;
        }

        private void UnregisterExternalEvents()
        {
            LocalUserFactionMan man = Bean<LocalUserFactionMan>.Instance;
            man.GainedMembership -= OnGainedMembership;
        }

        private void OnGainedMembership()
        {
            Finish();
            DataFaction faction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            // The pooled builder is cleared before use and returned once the message text is
            // taken.
            StringBuilder messageBuilder = ObjectPool<StringBuilder>.Alloc();
            messageBuilder.Length = 0;
            messageBuilder.AppendFormat(FactionStrings.Membership.Gained, faction.Name);
            UIUtils.ShowSystemNormalMessage(messageBuilder.ToString());
            ObjectPool<StringBuilder>.Dealloc(messageBuilder);
            // Only a faction recorded by a no-approval apply from this window opens the faction
            // screen; any other join just gets the message.
            if (LastAppliedFreeJoinFactionUuid == faction.Uuid)
            {
                FactionUITool.OpenFaction();
            }
        }
        #endregion


        private void OnClickButtonClose()
        {
            Finish();
        }

        private void OnClickTabJoin()
        {
            SetActiveTab(true);
        }

        private void OnClickTabSearch()
        {
            SetActiveTab(false);
        }

        /// <summary>
        /// Panels and highlights are set as opposite pairs, so exactly one tab and its highlight
        /// are active.
        /// </summary>
        private void SetActiveTab(bool toJoin)
        {
            this.joinPanel.SetActiveEx(toJoin);
            this.searchPanel.SetActiveEx(!toJoin);

            this.joinHilite.SetActiveEx(toJoin);
            this.searchHilite.SetActiveEx(!toJoin);
        }
        #endregion

        /// <summary>
        /// Tutorial lookup: "WholeUI" maps to the tutorial background, the two introduce aliases
        /// are forwarded to the list tab, and anything else gives null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if(buttonAlias == "WholeUI")
            {
                return tutorialBg;
            }
            else if (buttonAlias.Equals("IntroduceFactionJoin") ||
                buttonAlias.Equals("IntroduceFactionCreate"))
            {
                if (null != this.joinPanel)
                {
                    return joinPanel.GetButton(buttonAlias, param);
                }
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            
        }


        public class Cmd : CmdBase
        {
            public bool OpenOnFind { get; set; }
            public int FindAlias { get; set; }

            public Cmd() : base(CmdID.CmdFactionJoin)
            {
            }
        }
    }
}
