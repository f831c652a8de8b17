/*
 * Shows a reward dialog in one of three states, driven entirely by the Cmd the caller fills. If
 * the reward was already claimed, the finished label is shown. If it can be claimed, the award
 * button is shown. Otherwise the unsatisfied button and label are shown. Pressing award while
 * claimable calls award_callback and then hides the dialog; otherwise it calls
 * cannot_award_callback and stays open. OnHide clears the bonus list and both callbacks from the
 * Cmd, so a Cmd shown again must be refilled.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{

    public class GUIDialogAward : GUIWindow
    {
        public UILabel title_label;
        public UILabel desc_label;
        public UIList award_list;
        public Collider close_btn;
        public Collider award_btn;
        public Collider unsatisfied_btn;
        public UILabel unsatisfied_label;
        public UILabel finished_label;

        #region 外部参数传递
        public class Cmd : CmdBase
        {
            public string title;
            public string desc;
            public List<ConfBonus> bonus_list;
            /// <summary>
            /// When true, the finished state wins regardless of can_award.
            /// </summary>
            public bool has_awarded;
            public bool can_award;
            /// <summary>
            /// Run on award when can_award is true; the dialog hides right after it returns.
            /// </summary>
            public System.Action award_callback;
            public System.Action cannot_award_callback;
            /// <summary>
            /// When true the close button stays hidden, so the dialog can only be left through the
            /// buttons shown for the current state.
            /// </summary>
            public bool hide_closeBtn;

            public Cmd()
                : base(CmdID.CmdDialogAward)
            {

            }
        }
        #endregion

        #region Lifecycle

        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }

        protected override void OnHide()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // The references are dropped on hide so the hidden Cmd does not keep the list or
                // callback targets alive.
                cmd.bonus_list = null;
                cmd.award_callback = null;
                cmd.cannot_award_callback = null;
            }
        }

        #endregion

        #region 初始化

        void InitView()
        {
        }

        void InitEventHandler()
        {
            close_btn.OnClick(OnCloseWindow);
            // The unsatisfied button only closes the dialog, exactly like the close button.
            unsatisfied_btn.OnClick(OnCloseWindow);
            award_btn.OnClick(OnGetAward);
        }

        void OnCloseWindow()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDialogAward);
        }

        void OnGetAward()
        {
            var cmd = GetCmd<Cmd>();
            if(cmd != null)
            {
                // If can_award is set but no award_callback was given, a warning is logged and the
                // dialog stays open.
                if (cmd.can_award)
                {
                    if (cmd.award_callback != null)
                    {
                        //回调，服务器申请奖励
                        cmd.award_callback();
                        //回调之后直接隐藏对话框
                        Bean<UIMan>.Instance.NavigateHide(CmdID.CmdDialogAward);
                    }
                    else
                        LogMan.Warning("@程序，此处设置的可以领取，但是没有传入回调函数！");
                }
                else
                {
                    // This callback is optional; without it, pressing award while not claimable
                    // does nothing.
                    if (cmd.cannot_award_callback != null)
                        cmd.cannot_award_callback();
                }
            }
            
        }
        #endregion

        #region 刷新数据

        protected override void OnRefresh()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            OnRefreshDialog();
        }

        void OnRefreshDialog()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            // Close visibility is applied before the bonus check, so it also holds when the list
            // is empty.
            close_btn.SetActiveEx(!cmd.hide_closeBtn);

            title_label.SetTextEx(cmd.title);
            desc_label.SetTextEx(cmd.desc);

            // When the list is null or empty, the list data and all state buttons and labels keep
            // their previous settings.
            if (cmd.bonus_list == null || cmd.bonus_list.Count == 0)
            {
                LogMan.Warning("传入的BonusList为空，请相关人员查看");
            }
            else
            {
                //刷新奖励列表
                award_list.SetData(new ListProvider(cmd.bonus_list));
                //三种状态的显示
                unsatisfied_btn.SetActiveEx(!cmd.has_awarded && !cmd.can_award);
                // For example, has_awarded=false with can_award=true shows only award_btn.
                // has_awarded=true shows only finished_label, whatever can_award says.
                unsatisfied_label.SetActiveEx(!cmd.has_awarded && !cmd.can_award);

                award_btn.SetActiveEx(!cmd.has_awarded && cmd.can_award);

                finished_label.SetActiveEx(cmd.has_awarded);

                close_btn.SetActiveEx(!cmd.hide_closeBtn);
            }
        }
        #endregion
    }
}
