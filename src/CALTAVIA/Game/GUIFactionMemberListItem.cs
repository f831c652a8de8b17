/*
 * Renders one faction member row and turns a click on it into nothing, a direct player view, or a
 * popup menu of the actions the local user may take on that member. OnItemDataUpdated binds the
 * member, works out whether it is the local player, and calls FormMenuCmd, which fixes clickResult
 * and menuCmd for OnClickItem to use later. Each menu action opens a yes/no dialog, usually
 * through ShowConfirmationDialog, which records pendingPlayerId. The static dialogListener then
 * routes the answer to whichever Confirmed handler was assigned last. The static
 * MasterIsAbdicating flag is shared by every row and is read on each rebind.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionMemberListItem : UIListItem
    {
        [SerializeField]
        private Collider itemCollider;
        [SerializeField]
        private UIUnifiedIcon heroIcon;
        [SerializeField]
        private UILabel labelName;
        [SerializeField]
        private UILabel labelHierarchy;
        [SerializeField]
        private UILabel labelLastSeenAt;
        [SerializeField]
        private UILabel labelFightPower;
        [SerializeField]
        private UILabel labelTotalDonation;
        [SerializeField]
        private UILabel labelRemarks;
        [SerializeField]
        private UILabel labelAbdication;
        [SerializeField]
        private GameObject goMyself;

        /// <summary>
        /// Fills the shared static template array on the first constructed item only.
        /// OnItemDataUpdated indexes it by the numeric value of FactionDonationLevel, so its four
        /// entries must line up with levels 0 to 3.
        /// </summary>
        public GUIFactionMemberListItem()
        {
            if( memberDonationTemplates==null )
            {
                memberDonationTemplates = new string[]{
                    FactionStrings.Donation.TemplateNone,
                    FactionStrings.Donation.TemplateStandard,
                    FactionStrings.Donation.TemplatePremier,
                    FactionStrings.Donation.TemplateDeluxe,
                };
            }
        }
        /// <summary>
        /// Shared by every row and read only while labels and menus are built, so a change shows on
        /// a row only after that row is rebound.
        /// </summary>
        public static bool MasterIsAbdicating { get; set; }

        #region 处理点击
        /// <summary>
        /// Outcome of a click. FormMenuCmd sets it on every data bind and OnClickItem acts on it.
        /// </summary>
        private enum ClickItemResult
        {
            DoNothing,
            ShowInfo,
            ShowMenu,
        }
        #endregion 处理点击
        #region 外部说明
        private static string[] memberDonationTemplates ;
        #endregion 外部说明
        #region 字段
        /// <summary>
        /// One listener serves all rows. Each action overwrites onNodeFinish before showing its
        /// dialog, so the answer goes to the action that opened the latest dialog.
        /// </summary>
        private static UINodeEventListener dialogListener = new UINodeEventListener();
        private DataFactionMember currentlyDisplaying;
        /// <summary>
        /// Player id captured when a confirmation dialog opens. The Confirmed handlers act on this
        /// id, so a row rebound while its dialog is open still targets the member the dialog named.
        /// </summary>
        private long pendingPlayerId;
        private GUIPopupMenu.Cmd menuCmd;
        private ClickItemResult clickResult;
        #endregion 字段
        #region 属性
        /// <summary>
        /// Set before FormMenuCmd runs, which uses it to choose between the View Info and Quit
        /// entries and to force a menu for the local player.
        /// </summary>
        private bool IsMyself{ get;set; }
        #endregion 属性
        #region 事件机制
        private void Start()
        {
            // The handler only dispatches on clickResult, so every decision about what a click
            // does is made earlier, in FormMenuCmd.
            UIEventUtils.OnClick(itemCollider,OnClickItem);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            var m = d as DataFactionMember;
            currentlyDisplaying = m;
            // Reset first so that a null item never keeps the previous row's self flag.
            IsMyself = false;
            if (currentlyDisplaying != null)
            {
                long memberId = currentlyDisplaying.PlayerId,
                    myId = Bean<RoleMan>.Instance.GetRole().id;
                IsMyself = memberId == myId;
            }

            // Runs before the null check below, so a null item clears the old menu and gets
            // DoNothing instead of reusing the previous member's actions.
            FormMenuCmd();

            if (m == null) return;
            if (heroIcon != null)
            {
                var ivd = FactionUITool.ViewMainHero(m);
                // VIP frame settings are written into the icon parameters before Show draws the
                // hero.
                heroIcon.Params.HasVipFrame = true;
                heroIcon.Params.VipLevel = ivd.vipLevel;
                heroIcon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(FactionUITool.ViewMainHero(m));
            }

            goMyself.SetActiveEx(IsMyself);

            bool isFrom = false, isTo = false;
            // Abdication markers appear only while an abdication is in progress. isFrom marks the
            // current master and isTo the member whose id equals MasterToBe; if both hold, the
            // From text is shown.
            if (MasterIsAbdicating)
            {
                isFrom = m.MemberAuthorities.Hierarchy == FactionMemberHierarchy.Master;
                isTo = m.PlayerId == Bean<LocalUserFactionMan>.Instance.MyFaction.Members.MasterToBe;
            }
            if (isFrom)
            {
                labelAbdication.SetActiveEx(true);
                labelAbdication.SetTextEx(FactionStrings.Abdication.From);
            }
            else if (isTo)
            {
                labelAbdication.SetActiveEx(true);
                labelAbdication.SetTextEx(FactionStrings.Abdication.To);
            }
            else
            {
                labelAbdication.SetActiveEx(false);
            }

            labelName.SetTextEx(m.Name);
            labelHierarchy.SetTextEx(FactionUITool.LiteralizeHierarchy(m.MemberAuthorities.Hierarchy));
            labelTotalDonation.SetTextEx(m.DonationValue);
            labelLastSeenAt.SetTextEx(RemotePlayerTool.GetOnlineStatusText(m.IsOnline, m.LastLogoutAt));
            labelFightPower.SetTextEx(m.FightPower);
            // Pooled builder: Length is cleared because a reused instance may still hold text, and
            // the builder is returned to the pool at the end of the method.
            var sb = ObjectPool<System.Text.StringBuilder>.Alloc();
            sb.Length = 0;
            // The donation level is cast to an index into the four-entry array; a value outside 0
            // to 3 would throw.
            var template = memberDonationTemplates[(int)m.DonationToday];
            // Today's increment stays 0 when the level is None or no config exists for it.
            int incr = 0;
            if (m.DonationToday != FactionDonationLevel.None)
            {
                var conf = Bean<FactionMan>.Instance.GetDonationByLevelEnum(m.DonationToday);
                if (conf != null)
                {
                    incr = conf.donation_value_increment;
                }
            }
            // The template receives the increment as {0} and the running total as {1}. For
            // example, an increment of 50 and a total of 1200 fill the chosen template with 50 and
            // 1200, and the result replaces the raw total set earlier.
            sb.AppendFormat(template, incr, m.DonationValue);
            labelTotalDonation.SetTextEx(sb.ToString());

            // Null or empty remarks clear the label; any other remark is wrapped in the member
            // remarks template.
            if (string.IsNullOrEmpty(m.Remarks))
            {
                labelRemarks.SetTextEx(string.Empty);
            }
            else
            {
                sb.Length = 0;
                sb.AppendFormat(FactionStrings.Member.Remarks, m.Remarks);
                labelRemarks.SetTextEx(sb.ToString());
            }

            ObjectPool<System.Text.StringBuilder>.Dealloc(sb);
            // Remarks are hidden whenever this row shows an abdication marker.
            labelRemarks.SetActiveEx(!isFrom && !isTo);
        }

        private void OnClickItem()
        {
            // DoNothing is set only when no member is bound.
            if (clickResult == ClickItemResult.DoNothing) return;

            if (clickResult == ClickItemResult.ShowInfo)
            {
                ViewInfo();
            }
            else if (clickResult == ClickItemResult.ShowMenu)
            {
                // The popup is placed at the pointer position at click time, so the stored command
                // is updated on every click.
                menuCmd.mousePosition = Input.mousePosition;
                Bean<UIMan>.Instance.NavigateShow(menuCmd);
            }
        }

        private void ViewInfo()
        {
            if (currentlyDisplaying == null) return;
            RemotePlayerTool.ViewPlayer(new PlayerId(currentlyDisplaying.PlayerId));
        }

        private void MakeMaster()
        {
            if (currentlyDisplaying == null) return;
            // The handler is assigned before the dialog opens so that the shared listener reports
            // back to this action.
            dialogListener.onNodeFinish = ConfirmedMakeMaster;
            ShowHierarchyOperationConfirmationDialog(FactionStrings.HierarchyOperation.MakeMaster);
        }
        private void ConfirmedMakeMaster(UINodeEvent e)
        {
            // BoolenParam carries the dialog's yes answer. The request uses pendingPlayerId,
            // captured when the dialog opened.
            if (!e.BoolenParam) return;
            if (currentlyDisplaying == null) return;
            Bean<LocalUserFactionMan>.Instance.MakeMaster(pendingPlayerId);
        }
        /// <summary>
        /// Offered only on the successor's row while an abdication runs; after confirmation it
        /// cancels the handover.
        /// </summary>
        private void AbortAbdication()
        {
            if (currentlyDisplaying == null) return;
            dialogListener.onNodeFinish = ConfirmedAbortAbdication;
            ShowHierarchyOperationConfirmationDialog(FactionStrings.HierarchyOperation.AbortAbdication);
        }
        private void ConfirmedAbortAbdication(UINodeEvent e)
        {
            if (!e.BoolenParam) return;
            if (currentlyDisplaying == null) return;
            Bean<LocalUserFactionMan>.Instance.AbortAbdication(pendingPlayerId);
        }
        private void MakeViceMaster()
        {
            if (currentlyDisplaying == null) return;
            dialogListener.onNodeFinish = ConfirmedMakeViceMaster;
            ShowHierarchyOperationConfirmationDialog(FactionStrings.HierarchyOperation.MakeViceMaskter);
        }
        private void ConfirmedMakeViceMaster(UINodeEvent e)
        {
            if (!e.BoolenParam) return;
            if (currentlyDisplaying == null) return;
            Bean<LocalUserFactionMan>.Instance.MakeViceMaster(pendingPlayerId);
        }
        private void MakeCourtesan()
        {
            if (currentlyDisplaying == null) return;
            dialogListener.onNodeFinish = ConfirmedMakeCourtesan;
            ShowHierarchyOperationConfirmationDialog(FactionStrings.HierarchyOperation.MakeCourtesan);
        }
        private void ConfirmedMakeCourtesan(UINodeEvent e)
        {
            if (!e.BoolenParam) return;
            if (currentlyDisplaying == null) return;
            Bean<LocalUserFactionMan>.Instance.MakeCourtesan(pendingPlayerId);
        }
        private void MakeRegular()
        {
            if (currentlyDisplaying == null) return;
            dialogListener.onNodeFinish = ConfirmedMakeRegular;
            ShowHierarchyOperationConfirmationDialog(FactionStrings.HierarchyOperation.MakeRegular);
        }
        private void ConfirmedMakeRegular(UINodeEvent e)
        {
            if (!e.BoolenParam) return;
            if (currentlyDisplaying == null) return;
            Bean<LocalUserFactionMan>.Instance.MakeRegularMember(pendingPlayerId);
        }
        /// <summary>
        /// Expulsion uses its own texts, and the content template receives the member's name as
        /// {0}.
        /// </summary>
        private void Expel()
        {
            if (currentlyDisplaying == null) return;
            dialogListener.onNodeFinish = ConfirmedExpel;
            ShowConfirmationDialog(
                FactionStrings.Expulsion.Content,
                FactionStrings.Expulsion.Caption,
                FactionStrings.Expulsion.Yes,
                FactionStrings.Expulsion.No
            );
        }
        private void ConfirmedExpel(UINodeEvent e)
        {
            if (!e.BoolenParam) return;
            if (currentlyDisplaying == null) return;
            Bean<LocalUserFactionMan>.Instance.Expel(pendingPlayerId);
        }

        private void Quit()
        {

            // A master may not leave while other members remain. With more than one member the
            // error is shown and no dialog opens, while a master who is the only member may quit.
            bool	cannotQuit = Bean<LocalUserFactionMan>.Instance.IsMaster
                && Bean<LocalUserFactionMan>.Instance.MyFaction.CurrentMemberCount > 1;
            if( cannotQuit )
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Abdication.MustAbdicateFirst);
            }
            else
            {
                dialogListener.onNodeFinish = ConfirmedQuit ;
                // Players at or above PenaltyEffectiveFromLevel see the penalty text with the
                // cooldown; lower levels get the plain confirmation.
                if( !( (Bean<RoleMan>.Instance)
                    .GetLevel() < (Bean<FactionMan>.Instance).PenaltyEffectiveFromLevel )
                )
                {
                    // PenaltyCooldown ends up formatted at minute precision and inserted as {0} in
                    // the penalty template.
                    long cooldown = Bean<FactionMan>.Instance.PenaltyCooldown;
                    string tpl = FactionStrings.Quit.Penalty;
                    string cd = TimeUtil.FormatTimeSpanDetailSecondSignificant(cooldown);
                    cd = TimeUtil.FormatTimeSpanByPrecision(cooldown, TimePeriodComponent.Minute);
                    var sb = ObjectPool<System.Text.StringBuilder>.Alloc();
                    sb.Length = 0;
                    sb.AppendFormat(tpl,cd);
                    DialogCreator.ShowYesNoMessageOverLockUI(
                        FactionStrings.Quit.Caption,
                        sb.ToString(),
                        FactionStrings.Quit.Yes,
                        FactionStrings.Quit.No,
                        dialogListener
                    );
                    ObjectPool<System.Text.StringBuilder>.Dealloc(sb);
                }
                else
                {
                    // This path goes through ShowConfirmationDialog, which formats the content
                    // with the member's name and sets pendingPlayerId, although ConfirmedQuit does
                    // not read that id.
                    ShowConfirmationDialog(
                        FactionStrings.Quit.Content,
                        FactionStrings.Quit.Caption,
                        FactionStrings.Quit.Yes,
                        FactionStrings.Quit.No
                    );
                }
            }
        }
        /// <summary>
        /// Quit acts on the local user, so neither the pending id nor the bound member is checked.
        /// </summary>
        private void ConfirmedQuit(UINodeEvent e)
        {
            if (!e.BoolenParam) return;
            Bean<LocalUserFactionMan>.Instance.Quit();
        }

        private void EditRemarks()
        {
            if (currentlyDisplaying == null) return;
            // The remarks dialog opens with the current remark as its default text, which may be
            // null or empty.
            var dialog = new DialogFactionEditRemarks(currentlyDisplaying.PlayerId);
            dialog.DefaultText = currentlyDisplaying.Remarks;
            dialog.Show();
        }

        private void ShowHierarchyOperationConfirmationDialog(string template)
        {
            ShowConfirmationDialog(
                template,
                FactionStrings.HierarchyOperation.Caption,
                FactionStrings.HierarchyOperation.Yes,
                FactionStrings.HierarchyOperation.No
            );
        }

        /// <summary>
        /// Reads currentlyDisplaying without a null check. Every action that reaches it is only
        /// offered on a menu built for a bound member.
        /// </summary>
        private void ShowConfirmationDialog(
            string content,
            string caption,
            string yes,
            string no
        )
        {
            var sb = ObjectPool<System.Text.StringBuilder>.Alloc();
            sb.Length = 0;
            // Captures the target id at the moment the dialog opens, so the later answer applies
            // to this member.
            pendingPlayerId = currentlyDisplaying.PlayerId;
            sb.AppendFormat(content, currentlyDisplaying.Name);
            DialogCreator.ShowYesNoMessageOverLockUI(
                caption,
                sb.ToString(),
                yes, no,
                dialogListener
            );
            ObjectPool<System.Text.StringBuilder>.Dealloc(sb);
        }

        private void FormMenuCmd()
        {
            // Clears the previous menu first, so every branch leaves menuCmd and clickResult
            // consistent with the current member.
            menuCmd = null;
            if (currentlyDisplaying == null)
            {
                clickResult = ClickItemResult.DoNothing;
                return;
            }
            // Available actions come from the local user's rank (doorH) against this row's rank
            // (objectH), together with whether the row is the local player.
            FactionMemberHierarchy
                doorH = Bean<LocalUserFactionMan>.Instance.Hierarchy,
                objectH = currentlyDisplaying.MemberAuthorities.Hierarchy;
            var actions = new FactionIntermemberalActions(doorH, objectH, IsMyself);
            // When there are no actions on another member, a click skips the menu and opens that
            // player's info directly. The local player always gets a menu, because Quit is added
            // for them.
            if (actions.ActionCount <= 0 && !IsMyself)
            {
                clickResult = ClickItemResult.ShowInfo;
                return;
            }

            menuCmd = new GUIPopupMenu.Cmd();
            // View Info is the first entry for other members and is left out on the local player's
            // row.
            if (!IsMyself)
            {
                menuCmd.AddItem(FactionStrings.Menu.ViewInfo, ViewInfo);
            }
            if (actions.CanMakeMaster)
            {
                // During an abdication, Make Master is replaced by Abort Abdication, which appears
                // only on the successor's row; other rows get no master entry.
                if (MasterIsAbdicating)
                {
                    if( currentlyDisplaying.PlayerId
                        ==
                        Bean<LocalUserFactionMan>.Instance.MyFaction.Members.MasterToBe
                    )
                    {
                        menuCmd.AddItem(FactionStrings.Menu.AbortAbdication, AbortAbdication);
                    }
                }
                else
                {
                    menuCmd.AddItem(FactionStrings.Menu.MakeMaster, MakeMaster);
                }
            }
            if (actions.CanMakeViceMaster)
            {
                menuCmd.AddItem(FactionStrings.Menu.MakeViceMaster, MakeViceMaster);
            }
            if (actions.CanMakeCourtesan)
            {
                menuCmd.AddItem(FactionStrings.Menu.MakeCourtesan, MakeCourtesan);
            }
            if (actions.CanMakeRegular)
            {
                menuCmd.AddItem(FactionStrings.Menu.MakeRegular, MakeRegular);
            }
            if (actions.CanExpel)
            {
                menuCmd.AddItem(FactionStrings.Menu.Expel, Expel);
            }
            if (actions.CanEditRemarks)
            {
                menuCmd.AddItem(FactionStrings.Menu.Remarks, EditRemarks);
            }
            // Quit is added last, and only on the local player's row.
            if (IsMyself)
            {
                menuCmd.AddItem(FactionStrings.Menu.Quit, Quit);
            }

            clickResult = ClickItemResult.ShowMenu;
        }
        #endregion 业务逻辑
    }
}
