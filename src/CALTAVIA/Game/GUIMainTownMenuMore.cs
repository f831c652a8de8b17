/*
 * Popup listing a module group's sub-entries. It is shown with a Cmd carrying a ModuleEntrance
 * array, fills the provider and flow view, then fires a tutorial UI event after a short delay. The
 * tutorial hooks read button aliases that start with MODULE_NAME as ModuleName values, either to
 * jump to that module or to find its button in the list. Showing and hiding both drop any unforced
 * tutorial in progress.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainTownMenuMore : GUIWindow
    {
        #region UI References
        public UIFlowView view;
        public Collider btnClose;
        #endregion
        #region Internal Variables
        private readonly UILayoutViewDataProvider provider = new UILayoutViewDataProvider();
        #endregion
        #region Commands
        /// <summary>
        /// Carries the entries to list; opened from a menu item's OTHERS click.
        /// </summary>
        public class Cmd : CmdBase
        {
            public readonly ModuleEntrance[] subModules;
            public Cmd(ModuleEntrance[] subModules) : base(CmdID.CmdMainTownMenuMore)
            {
                this.subModules = subModules;
            }
        }
        #endregion

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnClose, OnClickLockBack);
        }

        protected override void OnHide()
        {
            Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
            base.OnHide();
        }

        /// <summary>
        /// With no command or a null array, nothing is set, so the view keeps whatever data it had.
        /// </summary>
        protected override void OnShow()
        {
            Bean<TutorialMan>.Instance.TryDropUnForcedGoingTutorial();
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null && cmd.subModules != null)
            {
                provider.Set(cmd.subModules);
                view.SetData(provider, true, true);
                // The 0.1 s delay fires the tutorial event after the list data is set, not in the
                // same call.
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                {
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelMainTownMenuMoreShow");
                });
            }
        }

        /// <summary>
        /// A positive animation value scales the window in, a negative one scales it out, and zero
        /// uses the base animation.
        /// </summary>
        protected override CALTAVIA.Unity.AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            if (anim > 0) return PlayWindowScaleAnimation(startPos, true);
            else if (anim < 0) return PlayWindowScaleAnimation(startPos, false);
            return base.PlayAnimation(anim, startPos);
        }

        #region Tutorial
        /// <summary>
        /// Enum.Parse throws on a name that has the prefix but is not a ModuleName. Example: the
        /// top ranking list alias opens the ranking view, and any other module opens with id 0;
        /// either way the window then finishes.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias.StartsWith("MODULE_NAME", StringComparison.Ordinal))
            {
                var module = (ModuleName)Enum.Parse(typeof(ModuleName), buttonAlias);
                if (module != ModuleName.MODULE_NAME_NONE)
                {
                    if (module == ModuleName.MODULE_NAME_TOP_RANKING_LIST)
                    {
                        TopRankingListTool.GoRankingNormal();
                    }
                    else
                    {
                        JumpTool.OpenModule(module, 0);
                    }
                    Finish();
                }
            }
        }

        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias.StartsWith("MODULE_NAME", StringComparison.Ordinal))
            {
                var module = (ModuleName)Enum.Parse(typeof(ModuleName), buttonAlias);
                return module == ModuleName.MODULE_NAME_NONE ? null : GetButton(module);
            }
            return null;
        }

        /// <summary>
        /// Finds the provider index of the first entry for the module and assumes the view item at
        /// the same index is its button; returns null when no entry matches.
        /// </summary>
        private GameObject GetButton(ModuleName module)
        {
            if (view != null && provider != null)
            {
                for (int i = 0, count = provider.Count; i < count; i++)
                {
                    var moduleEntrance = provider[i] as ModuleEntrance;
                    if (moduleEntrance != null && moduleEntrance.module == module)
                    {
                        var item = view.GetItemByItemIndex(i).layoutViewItem as GUIMainTownMenuItem;
                        if (item != null)
                        {
                            return item.gameObject;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
