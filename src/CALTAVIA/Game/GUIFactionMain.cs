/*
 * Main faction window. Before it is shown, it preloads the bundles of the main 3D scene. On show
 * it subscribes to membership loss and loads the 3D scene. A user who is not a decent member then
 * gets the expulsion message and is navigated away from the faction command. Otherwise the window
 * shows the info tab, turns on the "FactionEvents" sync policy and, after 0.1 seconds, tries the
 * faction tutorial triggers. On hide it destroys the 3D scene, unsubscribes, hides the module-open
 * animation and turns the sync policy off again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionMain : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFactionMain)
            {
            }
            public bool PromiseRevisitCurrentTab { get; set; }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdFactionCommonCurrency)
            {
                // The command's layout is set to the faction currency layout.
                this.info = GUICommonCurrency.LayoutFaction;
            }
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            GUIFactionMain3D.PreloadBeforeShow(operations);
        }

        protected override void OnInit()
        {
            RegisterUIEvents();
        }

        protected override void OnShow()
        {
            RegisterExternalEvents();

            // The scene is loaded on both branches below, including the expulsion branch; OnHide
            // destroys it.
            GUIFactionMain3D.LoadScene(this);

            if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                ShowMessageExpulsion();
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFaction);
            }
            else
            {
                infoTab.Show();

                // 派系模块需要保持每帧在同步冷却时间
                Bean<VersionSyncMan>.Instance.SetSyncPolicy(
                    "FactionEvents", true
                );

                // After the delay, the forced faction tutorial trigger is tried first; only if it
                // returns false is a waiting "PageFactionShow" step tried.
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.
                        TUTORIAL_TRIGGER_UI_EVENT_FACTION))
                        Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFactionShow");
          });
            }
        }

        protected override void OnHide()
        {
            GUIFactionMain3D.Destroy();

            UnregisterExternalEvents();

            Bean<ModuleOpenAnimMan>.Instance.HideModuleOpenAnim();

            Bean<VersionSyncMan>.Instance.SetSyncPolicy(
                    "FactionEvents", false
                );
        }

        private void RegisterUIEvents()
        {

        }
        
        private void RegisterExternalEvents()
        {
            LocalUserFactionMan fman = Bean<LocalUserFactionMan>.Instance;
            // Removed again in OnHide; losing membership while the window is open shows the same
            // message and navigates away, as the non-member path in OnShow does.
            fman.LostMembership +=
                OnLostMemberShip;
        }
        
        private void UnregisterExternalEvents()
        {
            LocalUserFactionMan fman = Bean<LocalUserFactionMan>.Instance;
            fman.LostMembership -=
                OnLostMemberShip;
        }

        private void OnLostMemberShip()
        {
            ShowMessageExpulsion();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFaction);
        }

        private void ShowMessageExpulsion()
        {
            UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
        }

        #region UserGuideTemp
        public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            // "WholeUI" returns the window's own object; every other alias returns null.
            if (buttonAlias == "WholeUI") return gameObject;
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }
        #endregion
        #region PrivateFields

        [SerializeField]
        private GUIFactionInfoTab infoTab;

        #endregion PrivateFields
    }

}
