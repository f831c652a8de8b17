/*
 * Hosts three tabs (gem compose, gem exchange and super weapon transform) by keeping one child
 * window shown and hiding the other. The Cmd holds the selected tab and one command instance for
 * each of the two children. It also names the single child that must be shown with this window. A
 * tab click hides the child that is not needed, stores the new tab and calls OnRefresh. OnRefresh
 * shows or updates the matching child and highlights the matching button. Both gem tabs share the
 * GUIGemCompose child, and the tab value copied into its command picks its page.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIComposeAndTransformMain : CALTAVIA.Unity.GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// This one gem child command serves both the compose and the exchange tabs; OnRefresh
            /// copies currentTab into it each time.
            /// </summary>
            public GUIGemCompose.Cmd gemCmd = new GUIGemCompose.Cmd();
            public CmdUniversal superweaponTransformCmd = new CmdUniversal(CmdID.CmdSuperWeaponTransformMain);

            /// <summary>
            /// Starts on gem compose, and CmdIDRequiredOnShow reads it to pick which child to
            /// request.
            /// </summary>
            public GUIComposeAndTransformMain.Tab currentTab = GUIComposeAndTransformMain.Tab.GemCompose;

            public Cmd() : base(CmdID.CmdComposeAndTransformMain)
            {

            }

            /// <summary>
            /// Yields exactly one id: the super weapon transform child for that tab, and the gem
            /// compose child for both GemCompose and GemExchange.
            /// </summary>
            public override IEnumerable<CmdID> CmdIDRequiredOnShow()
            {
                if(currentTab == GUIComposeAndTransformMain.Tab.SuperWeaponTransform )
                {
                    yield return CmdID.CmdSuperWeaponTransformMain;
                }
                else {
                    yield return CmdID.CmdGemCompose;
                }
            }

            /// <summary>
            /// Returns the instances held in this Cmd rather than new ones, so the child works on
            /// the same command whose tab OnRefresh updates. Any other id goes to the base.
            /// </summary>
            public override CmdBase CreateRequiredCmd(CmdID required)
            {
                if(required == CmdID.CmdSuperWeaponTransformMain)return superweaponTransformCmd;
                else if(required == CmdID.CmdGemCompose)return gemCmd;
                else return base.CreateRequiredCmd(required);
            }
        }

        /// <summary>
        /// Indexed by the integer value of Tab: 0 gem compose, 1 gem exchange, 2 super weapon
        /// transform. OnInit and OnRefresh assume this order and at least three entries.
        /// </summary>
        public CALTAVIA.Game.GUIHeroFashion.TabButton[] btns;
        /// <summary>
        /// Optional tutorial targets, one per tab in the same index order. GetButton prefers them
        /// over the tab buttons.
        /// </summary>
        public GameObject[] btnTutorialGos;

        protected override void OnInit()
        {
            base.OnInit();
            // Each tab button is wired through a module access check, with its handler passed as
            // the click callback.
            btns[0].Button.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_SYNTH, OnGemComposeClick);
            btns[1].Button.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_EXCHANGE, OnGemTransformClick);
            btns[2].Button.OnAccessLimitedClick(ModuleName.MODULE_NAME_SUPER_WEAPON_TRANSFORM, OnSuperWeaponTransformClick);
        }

        protected override void OnShow()
        {
            base.OnShow();
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageGemComposeAndTransformShow");
        }

        void OnGemComposeClick()
        {
            // Clicking the current tab does nothing. Otherwise the super weapon child is hidden
            // before OnRefresh shows the gem child.
            if(Command.currentTab != Tab.GemCompose)
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdSuperWeaponTransformMain);
                Command.currentTab = GUIComposeAndTransformMain.Tab.GemCompose;
                OnRefresh();
            }
        }

        /// <summary>
        /// Both gem tabs use the gem child, so only the super weapon child is hidden. Going from
        /// GemCompose to GemExchange leaves the gem child open, and OnRefresh just updates its tab.
        /// </summary>
        void OnGemTransformClick()
        {
            if(Command.currentTab != Tab.GemExchange)
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdSuperWeaponTransformMain);
                Command.currentTab = GUIComposeAndTransformMain.Tab.GemExchange;
                OnRefresh();
            }
        }

        void OnSuperWeaponTransformClick()
        {
            if(Command.currentTab != Tab.SuperWeaponTransform)
            {
                // Leaving a gem tab hides the shared gem child before OnRefresh shows the super
                // weapon child.
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemCompose);
                Command.currentTab= GUIComposeAndTransformMain.Tab.SuperWeaponTransform;
                OnRefresh();
            }
        }

        /// <summary>
        /// The values 0 to 2 double as indexes into btns and btnTutorialGos.
        /// </summary>
        public enum Tab
        {
            GemCompose,

            GemExchange,

            SuperWeaponTransform
        }

        public Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = Command;
            if(null != cmd)
            {
                // Both gem tabs go to the same child; the callback copies the tab so that window
                // picks its compose or exchange page.
                if(cmd.currentTab == Tab.GemCompose || cmd.currentTab == Tab.GemExchange)
                {
                    Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIGemCompose.Cmd> (cmd.gemCmd, o =>
                        {
                            o.currentTab = cmd.currentTab;
                        });
                }
                else
                {
                    Bean<UIMan>.Instance.NavigateShowOrUpdate<CmdUniversal>(cmd.superweaponTransformCmd, o=>
                        {
                        });
                }

                // Only the button whose index equals the tab's value is marked selected. For
                // example, SuperWeaponTransform (2) lights btns[2] and clears 0 and 1.
                for(var i = 0 ; i < btns.Length; ++i)
                {
                    btns[i].Selected.SetActiveEx(i == (int)cmd.currentTab);
                }
            }
            else
            {
                // With no command there is nothing to show, so a warning is logged and the parent
                // is finished.
                LogMan.Warning("转换窗口cmd为null");
                FinishParent();
            }
                
        }
    
        /// <summary>
        /// For each tab alias, returns the tutorial object when set, otherwise the tab button's
        /// object. Each index is bounds- and null-checked, and unknown aliases or empty arrays give
        /// null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if(buttonAlias == "ClickTabSynth")
            {
                if(btnTutorialGos != null && btnTutorialGos.Length > 0 && btnTutorialGos[0] != null) return btnTutorialGos[0];
                if(btns != null && btns.Length > 0 && btns[0] != null && btns[0].Button != null) return btns[0].Button.gameObject;
            }
            else if(buttonAlias == "ClickTabExchange")
            {
                if(btnTutorialGos != null && btnTutorialGos.Length > 1 && btnTutorialGos[1] != null) return btnTutorialGos[1];
                if(btns != null && btns.Length > 1 && btns[1] != null && btns[1].Button != null) return btns[1].Button.gameObject;
            }
            else if(buttonAlias == "ClickTabSuperWeaponTransform")
            {
                if(btnTutorialGos != null && btnTutorialGos.Length > 2  && btnTutorialGos[2] != null) return btnTutorialGos[2];
                if(btns != null && btns.Length > 2 && btns[2] != null && btns[2].Button != null) return btns[2].Button.gameObject;
            }
            return null;
        }
        /// <summary>
        /// Calls the tab handlers directly rather than through the buttons, so choosing the already
        /// current tab still does nothing.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if(buttonAlias == "ClickTabSynth")
            {
                OnGemComposeClick();
            }
            else if(buttonAlias == "ClickTabExchange")
            {
                OnGemTransformClick();
            }
            else if(buttonAlias == "ClickTabSuperWeaponTransform")
            {
                OnSuperWeaponTransformClick();
            }
        }
    }
}
