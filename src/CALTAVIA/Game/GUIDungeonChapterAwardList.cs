/*
 * Window listing a dungeon chapter's star awards. Its Cmd carries the chapter id. RefreshList
 * loads that chapter's star_awards from config into a reused provider, one row per tier. It runs
 * on every refresh, and again whenever DungeonMan reports a change in chapter award status while
 * the window is shown. GetButton and DoTutorialStep map the same two tutorial aliases to the first
 * award row's claim button and to the close button.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Object = UnityEngine.Object;

namespace CALTAVIA.Game {
    public class GUIDungeonChapterAwardList : GUIWindow {
        public UIList list;
        public Collider btnClose;

        readonly ListProvider provider = new ListProvider();

        /// <summary>
        /// Registers the window with UIMan under CmdDungeonChapterAward; award rows read
        /// dungeonChapterId by fetching the command through that id.
        /// </summary>
        public class Cmd : CmdBase {
            public int dungeonChapterId;

            public Cmd() : base(CmdID.CmdDungeonChapterAward) {
            }
        }

        protected override void OnInit() {
            InitEventHandler();
        }

        void InitEventHandler() {
            UIEventUtils.OnClick(btnClose, OnBtnClose);
        }

        void OnBtnClose() {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDungeonChapterAward, null, false);
        }

        protected override void OnRefresh() {
            base.OnRefresh();
            RefreshList();

            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, delegate {
                // 这个面板不仅是副本主界面상자打开才显示，另外还有直接跳过来的接口，延时等待面板出来
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelDungeonChapterAwardListShow");
            }, true);
        }

        protected override void OnShow() {
            base.OnShow();

            Bean<DungeonMan>.Instance.OnDungeonChapterAwardStatusChanged += OnDungeonChapterAwardStatusChanged;
        }

        /// <summary>
        /// Removes the handler added in OnShow, so each showing adds one subscription and status
        /// changes stop refreshing the list once hidden.
        /// </summary>
        protected override void OnHide() {
            Bean<DungeonMan>.Instance.OnDungeonChapterAwardStatusChanged -= OnDungeonChapterAwardStatusChanged;

            base.OnHide();
        }

        void OnDungeonChapterAwardStatusChanged() {
            RefreshList();
        }

        /// <summary>
        /// Returns without touching the list when the command or chapter config is missing, so the
        /// previous rows stay.
        /// </summary>
        void RefreshList() {
            var cmd = GetCmd<Cmd>();
            if (cmd == null) {
                return;
            }

            var conf = Config.Get<ConfDungeonChapter>(cmd.dungeonChapterId);
            if (conf == null) {
                return;
            }

            provider.Set(conf.star_awards);
            list.SetData(provider, true);
        }

        /// <summary>
        /// For ClickFirstGetAwardButton, returns the claim button of the first row that ItemAt
        /// yields as an award item, checking at most provider.Count rows. An unknown alias, or no
        /// such row, gives null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param) {
            if (buttonAlias == "ClickFirstGetAwardButton") {
                var _provider = list.GetData() as ListProvider;
                if (_provider != null) {
                    for (int i = 0; i < _provider.Count; i++) {
                        var item = list.ItemAt(i) as GUIDungeonChapterAwardItem;
                        if (item != null) {
                            return item.btnGetAwards;
                        }
                    }
                }
            } else if (buttonAlias == "ClickBtnClose") {
                return btnClose != null ? btnClose.gameObject : null;
            }

            return null;
        }

        /// <summary>
        /// Performs those aliases directly: it claims the first found row's award, or closes the
        /// window as the close button does.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param) {
            if (buttonAlias == "ClickFirstGetAwardButton") {
                var _provider = list.GetData() as ListProvider;
                if (_provider != null) {
                    for (int i = 0; i < _provider.Count; i++) {
                        var item = list.ItemAt(i) as GUIDungeonChapterAwardItem;
                        if (item != null) {
                            item.OnGetAwards();
                            break;
                        }
                    }
                }
            } else if (buttonAlias == "ClickBtnClose") {
                OnBtnClose();
            }
        }
    }
}
