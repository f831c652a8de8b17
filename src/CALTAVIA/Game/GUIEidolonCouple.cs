/*
 * Shows the eidolon couple page: a selectable list of every couple plus a detail area with the
 * chosen couple's name and level, intrinsic attributes, per-level attribute list, unmet
 * conditions, and an activate or level-up cost button. On show, the window subscribes to the
 * manager's activation and level-up events, builds the list and selects the couple named by its
 * command or the default couple; row clicks and manager events then route through Refresh, which
 * hands the couple to each sub-view. A button press in the cost view runs a precondition check,
 * stores the result dialog text in the ActionMerit singleton, pauses the fight-power indicator and
 * sends a network request. When the manager later raises its event, that stored text is shown as a
 * dialog, and closing the dialog resumes the indicator. The selected row index lives in the static
 * GUIEidolonCoupleListItem.SelectedIndex, which the window writes and the list rows read when
 * redrawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The selected row is not kept on this window; it is written to the static
    /// GUIEidolonCoupleListItem.SelectedIndex, and a RefreshAll redraws rows against it.
    /// </summary>
    public class GUIEidolonCouple : GUIWindow
    {
        [SerializeField]
        private UILabel labelName;
        [SerializeField]
        private UILabel labelLevel;
        [SerializeField]
        private GameObject goLevel;
        [SerializeField]
        private UIListView listCouples;
        
        [SerializeField]
        private GUIEidolonCoupleAttrs levelAttrs;
        [SerializeField]
        private GUIEidolonCoupleConditions conditions;
        [SerializeField]
        private GUIEidolonCoupleActionCosts actionCosts;
        [SerializeField]
        private GUIEidolonIntrinsicAttrGroup attributeGroup;

        [SerializeField]
        private GameObject tutorialArea1;
        [SerializeField]
        private GameObject tutorialArea2;
        [SerializeField]
        private GameObject tutorialArea3;
        [SerializeField]
        private GameObject tutorialArea4;

        /// <summary>
        /// Holds one pooled EidolonCoupleListItemWrap per couple, followed by a single blank
        /// singleton entry; the wraps belong to the pool and are returned by ClearDataCoupleList,
        /// so code that empties this list by other means leaks them.
        /// </summary>
        private List<object> allCouples;
        private UILayoutViewDataProvider coupleDataProvider;

        /// <summary>
        /// Created once so the same instance can be added in OnShow and removed in OnHide; a new
        /// instance on each show could not be removed.
        /// </summary>
        private ListEventListener coupleListEventListener;

        public GUIEidolonCouple()
        {
            allCouples = new List<object>();
            coupleDataProvider = new UILayoutViewDataProvider(UILayoutViewOption.Selectable);
            coupleListEventListener = new ListEventListener { onClickItem = OnCoupleListClickItem };
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Each += here has a matching -= in OnHide; without that pair, hidden windows would
            // keep refreshing on every activation or level-up and repeated shows would stack
            // handlers.
            Bean<EidolonMan>.Instance.EidolonCoupleActivated += OnEidolonCoupleActivated;
            Bean<EidolonMan>.Instance.EidolonCoupleLevelup += OnEidolonCoupleLevelup;

            listCouples.AddEventListener(coupleListEventListener);
            // Only builds the list and its selection; the detail panels are filled by Refresh,
            // which OnRefresh, the row click and the manager events call.
            Setup();
            if (actionCosts != null)
            {
                // Drops any merit text left pending from an earlier visit, so a stale dialog is
                // not raised by the next manager event.
                actionCosts.OnShow();
            }
        }

        protected override void OnHide()
        {
            base.OnHide();

            Bean<EidolonMan>.Instance.EidolonCoupleActivated -= OnEidolonCoupleActivated;
            Bean<EidolonMan>.Instance.EidolonCoupleLevelup -= OnEidolonCoupleLevelup;

            listCouples.RemoveEventListener(coupleListEventListener);
            if (levelAttrs != null)
            {
                levelAttrs.OnHide();
            }
            // Returns the list's wraps to the pool while the window is hidden; SetupList allocates
            // fresh ones on the next show.
            ClearDataCoupleList();
            if (actionCosts != null)
            {
                actionCosts.OnHide();
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            // The detail area is rebuilt from the command's couple (or the default), and the
            // tutorial trigger runs 0.1 seconds later through TimeMan.
            Refresh(GetCoupleIn());
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageEidolonCoupleShow");
            }, true);
        }

        /// <summary>
        /// The list is redrawn before the detail refresh; Refresh calls actionCosts.Setup for the
        /// new state before the merit dialog is raised from the text stored when the request was
        /// sent.
        /// </summary>
        private void OnEidolonCoupleActivated(DataEidolonCouple couple)
        {
            RefreshList();
            Refresh(couple);
            if (actionCosts != null)
            {
                actionCosts.OnEidolonCoupleActivated(couple);
            }
        }

        private void OnEidolonCoupleLevelup(DataEidolonCouple couple)
        {
            RefreshList();
            Refresh(couple);
            if (actionCosts != null)
            {
                actionCosts.OnEidolonCoupleLevelup(couple);
            }
        }

        /// <summary>
        /// Ignores null events, entries whose parameter is not an EidolonCoupleListItemWrap, and
        /// clicks on the row already selected, so a repeated click does not rebuild the detail
        /// panels.
        /// </summary>
        private void OnCoupleListClickItem(ListEvent e)
        {
            if (e == null)
                return;
            var wrap = e.ObjectParam as EidolonCoupleListItemWrap;
            if (wrap == null)
                return;
            if (GUIEidolonCoupleListItem.SelectedIndex == e.index)
                return;
            GUIEidolonCoupleListItem.SelectedIndex = e.index;
            RefreshList();
            Refresh(wrap.Couple);
        }

        /// <summary>
        /// Resolves the couple in three steps: the command's EidolonId gives an eidolon, the
        /// eidolon gives its Couple, and any missing step falls back to the manager's
        /// DefaultCouple. For example, with no command the result is DefaultCouple; the result can
        /// still be null, which Refresh handles by clearing.
        /// </summary>
        private DataEidolonCouple GetCoupleIn()
        {
            Cmd cmd = null;
            DataEidolon eidolon = null;
            DataEidolonCouple couple = null;

            cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                eidolon = Bean<EidolonMan>.Instance.GetEidolonById(cmd.EidolonId);
            }
            if (eidolon != null)
            {
                couple = eidolon.Couple;
            }
            if (couple == null)
            {
                couple = Bean<EidolonMan>.Instance.DefaultCouple;
            }
            return couple;
        }

        private void Setup()
        {
            SetupList(GetCoupleIn());
        }

        /// <summary>
        /// The local allCouples shadows the field, so this.allCouples is the field throughout.
        /// SelectedIndex starts at -1, leaving no row selected when the requested couple is not in
        /// the list.
        /// </summary>
        private void SetupList(DataEidolonCouple couple)
        {
            if (listCouples == null)
                return;
            var wrap = default(EidolonCoupleListItemWrap);
            var selected = false;
            var count = 0;
            GUIEidolonCoupleListItem.SelectedIndex = -1;
            // The collection from GetAllCouples is disposed at the end of the using block, so
            // every couple is copied into a wrap inside it; the wraps keep only references to the
            // couples.
            using (var allCouples = Bean<EidolonMan>.Instance.GetAllCouples())
            {
                ClearDataCoupleList();
                count = allCouples.Count;
                for (var i = 0; i < count; ++i)
                {
                    AddItemToDataCoupleList(allCouples[i]);
                }
                // The blank entry goes after all couples, so indices 0 to count-1 match the
                // manager's order; the selection loop below scans only those, so the blank entry
                // is never selected.
                this.allCouples.Add(Singleton<EidolonCoupleListBlankItemWrap>.Instance);
            }
            coupleDataProvider.Set(this.allCouples);
            listCouples.SetData(coupleDataProvider, true, true);
            // Matches by reference, not by ID. For couples A, B, C and a requested B,
            // SelectedIndex becomes 1 while the data list holds four entries.
            for (var i = 0; i < count; ++i)
            {
                wrap = this.allCouples[i] as EidolonCoupleListItemWrap;
                selected = wrap != null && object.ReferenceEquals(wrap.Couple, couple);
                if (selected)
                {
                    GUIEidolonCoupleListItem.SelectedIndex = i;
                }
            }
            // Redraws rows after SelectedIndex is set so the highlight appears on the matched row.
            RefreshList();
        }

        private void RefreshList()
        {
            if (listCouples != null && listCouples.LayoutView != null)
            {
                listCouples.LayoutView.RefreshAll();
            }
        }

        /// <summary>
        /// A null couple clears all panels. Otherwise identity, intrinsic attributes, level list,
        /// conditions and costs are filled in that order, and each optional sub-view is skipped
        /// when it is not assigned.
        /// </summary>
        private void Refresh(DataEidolonCouple couple)
        {
            if (couple == null)
            {
                ClearCouple();
                return;
            }
            RefreshIdentity(couple);
            if (attributeGroup != null)
            {
                attributeGroup.Setup(couple.Activated, couple.ActivationAttrs);
            }
            if (levelAttrs != null)
            {
                levelAttrs.Setup(couple);
            }
            if (conditions != null)
            {
                conditions.Setup(couple);
            }
            if (actionCosts != null)
            {
                actionCosts.Setup(couple);
            }
        }

        /// <summary>
        /// The level badge is shown only for an activated couple above level 0. An activated couple
        /// at level 0 or an unactivated couple at level 3 both hide it, while the level label still
        /// shows the number.
        /// </summary>
        private void RefreshIdentity(DataEidolonCouple couple)
        {
            var format = string.Empty;
            var name = string.Empty;

            if (couple == null)
            {
                ClearIdentity();
            }
            else
            {
                format = EidolonStrings.CoupleName;
                // The couple's name is inserted into the EidolonStrings.CoupleName format rather
                // than shown on its own.
                name = StringConstants.Format(format, couple.Name);
                labelName.SetTextEx(name);
                labelLevel.SetTextEx(couple.Level);
                goLevel.SetActiveEx(couple.Activated && couple.Level > 0);
            }
        }

        private void Clear()
        {
            ClearList();
            ClearCouple();
        }

        /// <summary>
        /// Pushes the emptied list to the view; unlike SetupList, no blank entry is appended.
        /// </summary>
        private void ClearList()
        {
            ClearDataCoupleList();
            coupleDataProvider.Set(allCouples);
            listCouples.SetData(coupleDataProvider, true, true);
        }

        private void ClearIdentity()
        {
            labelName.SetTextEx(string.Empty);
            labelLevel.SetTextEx(string.Empty);
            goLevel.SetActiveEx(false);
        }

        private void ClearCouple()
        {
            ClearIdentity();
            if (attributeGroup != null)
            {
                attributeGroup.Clear();
            }
            if (levelAttrs != null)
            {
                levelAttrs.Clear();
            }
            if (conditions != null)
            {
                conditions.Clear();
            }
            if (actionCosts != null)
            {
                actionCosts.Clear();
            }
        }

        /// <summary>
        /// Couple is assigned on each allocation so the wrap points at the couple it was added for,
        /// whatever state it came from the pool with.
        /// </summary>
        private void AddItemToDataCoupleList(DataEidolonCouple item)
        {
            var wrap = default(EidolonCoupleListItemWrap);
            wrap = ObjectPool<EidolonCoupleListItemWrap>.Alloc();
            wrap.Couple = item;
            allCouples.Add(wrap);
        }

        /// <summary>
        /// Walks backward so RemoveAt never shifts entries not yet visited. Non-wrap entries, such
        /// as the blank singleton, are removed but not handed to the pool, because they were never
        /// allocated from it.
        /// </summary>
        private void ClearDataCoupleList()
        {
            var wrap = default(EidolonCoupleListItemWrap);
            for (var i = allCouples.Count - 1; i >= 0; --i)
            {
                wrap = allCouples[i] as EidolonCoupleListItemWrap;
                allCouples.RemoveAt(i);
                if (wrap == null)
                    continue;
                ObjectPool<EidolonCoupleListItemWrap>.Dealloc(wrap);
            }
        }

        /// <summary>
        /// Maps the four tutorial aliases to their highlight areas; any other alias yields null,
        /// and param is not consulted.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            switch(buttonAlias)
            {
                case "IntroduceArea1":
                    return tutorialArea1;
                case "IntroduceArea2":
                    return tutorialArea2;
                case "IntroduceArea3":
                    return tutorialArea3;
                case "IntroduceArea4":
                    return tutorialArea4;
                default:
                    return null;
            }
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {

        }

        /// <summary>
        /// EidolonId is read by GetCoupleIn to pick the couple shown when the window opens; an
        /// unknown ID falls back to the default couple.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdEidolonCoupleMain) {}
            public int EidolonId { get; set; }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdEidolonCoupleCommonCurrency)
            {
                // Configures the shared currency window with the eidolon activation coin layout.
                info = GUICommonCurrency.LayoutEidolonActCoin;
            }
        }
    }

    /// <summary>
    /// Holds a pending result dialog in ActionMerit between sending an activate or level-up request
    /// and receiving the manager event, and keeps the fight-power indicator paused over that span.
    /// </summary>
    public class GUIEidolonCoupleActionCosts : GUIView
    {
        [SerializeField]
        private GUICosts uiCosts;

        [SerializeField]
        private GameObject goMaxLevel;

        /// <summary>
        /// Set by every Setup call, even when uiCosts is missing, and read again at click time by
        /// the precondition checks and actions, so they act on the couple currently shown.
        /// </summary>
        private DataEidolonCouple currentlyDisplaying;

        private UINodeEventListener dialogFinishListener;

        public GUIEidolonCoupleActionCosts()
        {
            // Resumes the fight-power indicator when the player closes the merit dialog, which
            // ends the pause begun in ActivateCouple or LevelupCouple.
            dialogFinishListener = new UINodeEventListener { onNodeFinish = ResumeFightPowerAnim };
        }

        public void OnShow()
        {
            Singleton<ActionMerit>.Instance.Clear();
        }

        public void OnHide()
        {
            Singleton<ActionMerit>.Instance.Clear();
        }

        /// <summary>
        /// The dialog text comes from ActionMerit, set when the request was sent, not from the
        /// event's couple.
        /// </summary>
        public void OnEidolonCoupleActivated(DataEidolonCouple couple)
        {
            RaiseMeritDialog();
        }

        public void OnEidolonCoupleLevelup(DataEidolonCouple couple)
        {
            RaiseMeritDialog();
        }

        /// <summary>
        /// Chooses one of three button states: an unactivated couple gets the activate action
        /// checked by CanActivate, an activated couple below max gets level-up checked by
        /// CondsAllMet, and a max-level couple gets no costs, no precondition and the max-level
        /// badge. When uiCosts is missing, the method returns before the badge is touched.
        /// </summary>
        public void Setup(DataEidolonCouple couple)
        {
            currentlyDisplaying = couple;
            if (uiCosts == null)
                return;
            if (couple == null)
            {
                Clear();
                return;
            }
            var maxLevel = false;
            if (!couple.Activated)
            {
                // The flag takes the couple's state at Setup time, while the precondition callback
                // re-reads currentlyDisplaying when the button is pressed.
                uiCosts.PerformCheckOnClick = couple.CanActivate;
                uiCosts.SetCallbackPreconditions(CheckCoupleCanActivate);
                uiCosts.SetCosts(couple.ActionCosts, EidolonStrings.ActivateCouple, ActivateCouple);
            }
            else if (!couple.IsMaxLevel)
            {
                uiCosts.PerformCheckOnClick = couple.CondsAllMet;
                uiCosts.SetCallbackPreconditions(CheckCoupleCanLevelup);
                uiCosts.SetCosts(couple.ActionCosts, EidolonStrings.LevelupCouple, LevelupCouple);
            }
            else
            {
                uiCosts.Clear();
                uiCosts.PerformCheckOnClick = false;
                uiCosts.SetCallbackPreconditions(null);
                maxLevel = true;
            }
            goMaxLevel.SetActiveEx(maxLevel);
        }

        public void Clear()
        {
            if (uiCosts != null)
            {
                uiCosts.Clear();
            }
        }

        /// <summary>
        /// Returns false when nothing is displayed. On an unmet requirement it also shows the first
        /// unmet condition as a system error before returning false.
        /// </summary>
        private bool CheckCoupleCanActivate()
        {
            if (currentlyDisplaying == null)
                return false;
            var result = currentlyDisplaying.CanActivate;
            if (!result)
            {
                ShowMessageFirstUnmet();
            }
            return result;
        }

        private bool CheckCoupleCanLevelup()
        {
            if (currentlyDisplaying == null)
                return false;
            var result = currentlyDisplaying.CondsAllMet;
            if (!result)
            {
                ShowMessageFirstUnmet();
            }
            return result;
        }

        /// <summary>
        /// Builds the dialog title from the activation format and the couple's name, and the body
        /// from each activation attribute description, one per line. It then pauses the indicator,
        /// stores the dialog text and sends the request, in that order.
        /// </summary>
        private void ActivateCouple()
        {
            var title = string.Empty;
            var content = string.Empty;
            var coupleName = string.Empty;
            var coupleActivateFormat = string.Empty;
            var contentBulider = default(System.Text.StringBuilder);
            var task = default(NetworkTask);
            if (currentlyDisplaying == null)
                return;
            coupleName = currentlyDisplaying.Name;
            coupleActivateFormat = EidolonStrings.DialogTitleActivation;
            title = StringConstants.Format(coupleActivateFormat, coupleName);
            contentBulider = ObjectPool<System.Text.StringBuilder>.Alloc();
            contentBulider.Length = 0;
            foreach(var pack in currentlyDisplaying.ActivationAttrs)
            {
                contentBulider.AppendLine(pack.AttrSetDesc);
            }
            // AppendLine leaves a line terminator after the last description; shortening Length by
            // one trims that terminator's final character.
            --contentBulider.Length;
            content = contentBulider.ToString();
            // The builder goes back to the pool only after ToString, since content must be copied
            // out before the builder can be reused.
            ObjectPool<System.Text.StringBuilder>.Dealloc(contentBulider);

            PauseFightPowerAnim();
            Singleton<ActionMerit>.Instance.Set(title, content);
            task = Bean<EidolonMan>.Instance.ActivateCouple(currentlyDisplaying.ID);
            // On a rejected request the indicator resumes here; on an accepted one, resuming waits
            // for the merit dialog to close.
            task.OnFinish(ResumeFightPowerAnim);
        }

        /// <summary>
        /// The dialog body describes the level being gained, not the current one: a couple at level
        /// 2 stores the description of level 3.
        /// </summary>
        private void LevelupCouple()
        {
            var title = string.Empty;
            var content = string.Empty;
            var level = 0;
            var task = default(NetworkTask);
            if (currentlyDisplaying == null)
                return;
            level = currentlyDisplaying.Level + 1;
            content = currentlyDisplaying.GetLevelDesc(level);
            title = EidolonStrings.DialogTitleLevelup;
            PauseFightPowerAnim();
            Singleton<ActionMerit>.Instance.Set(title, content);
            task = Bean<EidolonMan>.Instance.LevelupCouple(currentlyDisplaying.ID);
            task.OnFinish(ResumeFightPowerAnim);
        }

        /// <summary>
        /// Relies on callers having checked currentlyDisplaying for null; a null
        /// FirstUnmetCondition still yields the generic unknown message.
        /// </summary>
        private void ShowMessageFirstUnmet()
        {
            var firstUnmeetCondition = currentlyDisplaying.FirstUnmetCondition;
            var message = LiteralizeConditionMessage(firstUnmeetCondition);
            UIUtils.ShowSystemErrorMessage(message);
        }

        private void PauseFightPowerAnim()
        {
            if (GUIHeroFightPowerIndicator.Instance != null)
            {
                GUIHeroFightPowerIndicator.Instance.Pause();
            }
        }

        private void ResumeFightPowerAnim()
        {
            if (GUIHeroFightPowerIndicator.Instance != null)
            {
                GUIHeroFightPowerIndicator.Instance.Resume();
            }
        }

        private void ResumeFightPowerAnim(UINodeEvent e)
        {
            ResumeFightPowerAnim();
        }

        /// <summary>
        /// Skips accepted tasks because, in that case, the indicator is resumed by
        /// dialogFinishListener when the merit dialog closes.
        /// </summary>
        private void ResumeFightPowerAnim(NetworkTask t)
        {
            if (t == null || t.IsAccpeted)
                return;
            ResumeFightPowerAnim();
        }

        /// <summary>
        /// Does nothing when no request from this view is pending, for instance after OnShow or
        /// OnHide cleared it. Clearing after showing stops a second event from raising the same
        /// dialog again.
        /// </summary>
        private void RaiseMeritDialog()
        {
            if (!Singleton<ActionMerit>.Instance.Active)
                return;
            var dialog = new DialogMessageWithTitle();
            dialog.Caption = Singleton<ActionMerit>.Instance.Title;
            dialog.Message = Singleton<ActionMerit>.Instance.Content;
            dialog.Show(dialogFinishListener);
            Singleton<ActionMerit>.Instance.Clear();
        }

        /// <summary>
        /// Picks a format by condition type and inserts the condition's name; a null condition gets
        /// the unknown-condition message.
        /// </summary>
        private string LiteralizeConditionMessage(DataEidolonCoupleCondition condition)
        {
            if (condition == null)
                return EidolonStrings.UnmetCondMessageUnknown;
            var formatText = string.Empty;
            switch (condition.Type)
            {
            case EidolonCoupleConditionType.EidolonPocession:
                formatText = EidolonStrings.UnmetCondMessageEidolonPocession;
                break;
            case EidolonCoupleConditionType.EidolonLevel:
                formatText = EidolonStrings.UnmetCondMessageEidolonLevel;
                break;
            case EidolonCoupleConditionType.EidolonLevelSum:
                formatText = EidolonStrings.UnmetCondMessageEidolonLevelSum;
                break;
            case EidolonCoupleConditionType.HeroElementPrestige:
                formatText = EidolonStrings.UnmetCondMessageElementPrestige;
                break;
            }
            return StringConstants.Format(formatText, condition.Name);
        }

        /// <summary>
        /// Holds at most one pending dialog; a second Set overwrites the first, and Clear marks it
        /// inactive and blanks the text.
        /// </summary>
        private class ActionMerit : Singleton<ActionMerit>
        {
            public bool Active { get; private set; }
            public string Title { get; private set; }
            public string Content { get; private set; }
            public void Set(string title, string content)
            {
                Active = true;
                Title = title;
                Content = content;
            }
            public void Clear()
            {
                Active = false;
                Title = string.Empty;
                Content = string.Empty;
            }
        }
    }

    /// <summary>
    /// One row of the level list, whose background sprite stretches to fit the wrapped description
    /// text but never ends above the limiter transform's y.
    /// </summary>
    public class GUIEidolonCoupleAttrListItem : UIListItem, IDynamicLayout
    {
        [SerializeField]
        private Color cUnlocked;
        [SerializeField]
        private Color cLocked;
        [SerializeField]
        private UILabel labelContent;

        [SerializeField]
        private UILabel labelOrdinal;

        [SerializeField]
        private UISprite spriteBackground;

        [SerializeField]
        private Transform backgroundBottomUpperLimiter;
        
        [SerializeField]
        private GameObject goActivated;

        /// <summary>
        /// Captured in Awake as the gap from the content label's bottom to the background's bottom
        /// in the prefab layout, then reused by Relayout so the gap stays the same as the text
        /// grows. With the label bottom at -80 and the background bottom at -100, it is -20.
        /// </summary>
        private float bottomMargin;

        /// <summary>
        /// Height is the negated bottom of the background in the row's own space, so a bottom at
        /// -120 reports 120; the row top is taken to be y = 0.
        /// </summary>
        public float GetHeight()
        {
            if (spriteBackground == null)
                return 0f;
            var bottom = GetBottom(spriteBackground);
            return 0f - bottom;
        }

        public float GetWidth()
        {
            if (spriteBackground == null)
                return 0f;
            return spriteBackground.width;
        }

        public void SetVerticalOffset(float v)
        {
            var pos = transform.localPosition;
            pos.y = v;
            transform.localPosition = pos;
        }

        public void SetHorizontalOffset(float v)
        {
            var pos = transform.localPosition;
            pos.x = v;
            transform.localPosition = pos;
        }

        /// <summary>
        /// The target bottom is the label bottom plus bottomMargin, clamped so it never sits above
        /// the limiter. With limit -60 and margin -20, a label bottom of -30 gives -50, which is
        /// clamped to -60; a label bottom of -90 gives -110, which is kept.
        /// </summary>
        public void Relayout()
        {
            var limit = 0f;
            var contentBottom = 0f;
            var top = 0f;
            if (backgroundBottomUpperLimiter != null)
            {
                limit = backgroundBottomUpperLimiter.localPosition.y;
            }
            contentBottom = GetBottom(labelContent);
            top = contentBottom + bottomMargin;
            if (top > limit)
            {
                top = limit;
            }
            SetBottom(spriteBackground, top);
        }

        private void Awake()
        {
            bottomMargin = GetBottom(spriteBackground) - GetBottom(labelContent);
        }

        /// <summary>
        /// NGUI's GetSides returns left, top, right and bottom in that order, so index 3 is the
        /// bottom edge, expressed in this row's transform space.
        /// </summary>
        private float GetBottom(UIWidget widget)
        {
            if (widget == null)
                return 0f;
            var corners = widget.GetSides(transform);
            if (corners == null || corners.Length < 4)
                return 0f;
            return corners[3].y;
        }

        /// <summary>
        /// Scales the height by how far the target lies from the top compared with the current
        /// bottom. With top 0, bottom -100, height 100 and target -150, the factor is 1.5 and the
        /// height becomes 150, truncated to an int. This moves the bottom to y only if the widget
        /// grows downward from its top, and equal top and bottom leave the height unchanged.
        /// </summary>
        private void SetBottom(UIWidget widget, float y)
        {
            var topY = 0f;
            var bottomY = 0f;
            var lerpValue = 1f;
            var corners = default(Vector3[]);
            var currentHeight = 0f;
            var adjustedHeight = 0;

            if (widget == null)
                return;

            topY = 0f;
            bottomY = 0f;
            lerpValue = 1f;
            corners = widget.GetSides(transform);
            if (corners != null && corners.Length >= 4)
            {
                topY = corners[1].y;
                bottomY = corners[3].y;
            }
            if (bottomY != topY)
            {
                lerpValue = (y - topY) / (bottomY - topY);
            }
            currentHeight = widget.height * lerpValue;
            adjustedHeight = (int)currentHeight;
            widget.height = adjustedHeight;
        }

        /// <summary>
        /// Accepts only level wraps, so the interval spacers between levels are taken by another
        /// item type.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is EidolonCoupleLevelListItemWrap;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            Setup(d as EidolonCoupleLevelListItemWrap);
        }

        private void Setup(EidolonCoupleLevelListItemWrap level)
        {
            if (level == null)
                return;

            labelOrdinal.SetTextEx(level.Ordinal);
            labelContent.SetTextEx(level.Desc);
            labelContent.SetColorEx(level.Gained ? cUnlocked : cLocked);
            goActivated.SetActiveEx(level.Gained);
        }
    }
    
    /// <summary>
    /// Lists every level of a couple with spacer entries between them, marks the levels already
    /// gained, and scrolls near the current level when a different couple is shown.
    /// </summary>
    public class GUIEidolonCoupleAttrs : GUIView
    {
        [SerializeField]
        private VerticalDataSetLayout listAttrs;
        [SerializeField]
        private UIScrollView scrollView;
        [SerializeField]
        private BoxCollider listCollider;
        [SerializeField]
        private UIPanel clippingPanel;

        private List<object> levels;
        private ListProvider dataProvider;

        /// <summary>
        /// Lets Setup tell a new couple from a refresh of the same one, such as after a level-up,
        /// so the scroll position is kept in the latter case.
        /// </summary>
        private DataEidolonCouple lastCouple;

        public GUIEidolonCoupleAttrs()
        {
            levels = new List<object>();
            dataProvider = new ListProvider();
        }

        public void OnHide()
        {
            ClearLevels();
            lastCouple = null;
        }

        public void Setup(DataEidolonCouple couple)
        {
            var level = 0;
            var total = 0;
            var centerRow = 0;
            var keepCenter = false;
            var wrap = default(EidolonCoupleLevelListItemWrap);
            var levels = default(ConfEidolonCoupleLevel[]);

            // keepCenter and lastCouple are updated before the early returns, so a missing list or
            // null couple still resets the comparison for the next call.
            keepCenter = object.ReferenceEquals(lastCouple, couple);
            lastCouple = couple;
            
            if (listAttrs == null)
                return;
            if (couple == null)
            {
                Clear();
                return;
            }
            level = couple.Level;
            levels = couple.Levels;
            if (levels != null)
            {
                total = levels.Length;
            }
            ClearLevels();
            // Level i+1 is marked gained when i is below the couple's level, and a spacer follows
            // every level but the last. Three levels give five entries (L1, gap, L2, gap, L3), so
            // level k sits at data index 2(k-1).
            for (var i = 0; i < total; ++i)
            {
                wrap = EidolonCoupleLevelListItemWrap.New();
                wrap.Desc = couple.GetLevelDesc(i + 1);
                wrap.Gained = i < level;
                wrap.Ordinal = i + 1;
                this.levels.Add(wrap);
                if (i >= total - 1)
                    continue;
                this.levels.Add(EidolonCoupleLevelListInterval.New());
            }
            dataProvider.Set(this.levels, null);
            listAttrs.SetData(dataProvider);
            // Rows must be laid out before AdjustColliderHeight reads the list height.
            listAttrs.Relayout();
            AdjustColliderHeight();
            if (!keepCenter)
            {
                // At or past the last level, it targets the last gained level; otherwise it
                // targets the level two below the last gained one, and the doubling turns a level
                // index into a data index. With 10 levels at level 5 the target is 2, then 4,
                // which is the row of level 3; at level 10 it is 9, then 18. Negative values such
                // as level 0 (-3, then -6) are clamped to 0 in ScrollToIndex.
                centerRow = level >= total ? level - 1 : level - 3;
                centerRow <<= 1;
                ScrollToIndex(centerRow);
            }
        }

        public void Clear()
        {
            if (listAttrs == null)
                return;
            ClearLevels();
            dataProvider.Set(levels, null);
            listAttrs.SetData(dataProvider);
        }

        /// <summary>
        /// Recycles each entry that implements IEidolonCoupleLevelListItem while walking backward,
        /// so RemoveAt never shifts entries not yet visited.
        /// </summary>
        private void ClearLevels()
        {
            var recyclable = default(IEidolonCoupleLevelListItem);
            for (var i = levels.Count - 1; i >= 0; --i)
            {
                recyclable = levels[i] as IEidolonCoupleLevelListItem;
                levels.RemoveAt(i);
                if (recyclable == null)
                    continue;
                recyclable.Recycle();
            }
        }

        /// <summary>
        /// Sizes the collider to the list height and centres it at minus half that height, so it
        /// spans from 0 down to the list bottom. A height of 400 gives size.y 400 and center.y
        /// -200.
        /// </summary>
        private void AdjustColliderHeight()
        {
            var height = 0f;
            var size = default(Vector3);
            var center = default(Vector3);

            if (listAttrs == null || listCollider == null)
                return;

            height = listAttrs.GetHeight();
            size = listCollider.size;
            center = listCollider.center;
            size.y = height;
            center.y = -(height / 2);
            listCollider.size = size;
            listCollider.center = center;
        }

        /// <summary>
        /// Scrolls so the chosen row starts the viewport without passing the end of the content.
        /// viewport - contentHeight is the deepest allowed offset when the content is taller, so
        /// with viewport 300 and content 1000 it is -700: a row at -400 gives -400, while a row at
        /// -900 is held at -700. Content shorter than the viewport gives 0, so no scrolling.
        /// </summary>
        private void ScrollToIndex(int index)
        {
            var viewport = 0f;
            var current = 0f;

            if (listAttrs == null || scrollView == null || clippingPanel == null)
                return;

            if (index < 0)
            {
                index = 0;
            }
            var item = listAttrs.ItemAt(index);
            if (item == null)
            {
                return;
            }
            current = item.transform.localPosition.y;
            viewport = clippingPanel.baseClipRegion.w;
            var contentHeight = listAttrs.GetHeight();
            var needed = Mathf.Max(Mathf.Min(viewport - contentHeight, 0f), current);
            var pos = clippingPanel.clipOffset;
            pos.x = 0;
            pos.y -= needed;
            // Stops any running spring so it cannot pull the view back after the move.
            scrollView.DisableSpring();
            scrollView.MoveRelative(pos);
        }
    }

    /// <summary>
    /// Formats one condition row with its progress text, tinted and badged by whether the condition
    /// is met.
    /// </summary>
    public class GUIEidolonCoupleConditionListItem : UILayoutViewItem
    {
        private static Dictionary<EidolonCoupleConditionType, DescBuilder> descBuilders;
        
        [SerializeField]
        private Color cMet;
        [SerializeField]
        private Color cUnmet;

        [SerializeField]
        private UILabel labelCond;

        [SerializeField]
        private GameObject goMet;

        static GUIEidolonCoupleConditionListItem()
        {
            // Built once per type; condition types without an entry get no builder from
            // GetDescBuilder.
            descBuilders = new Dictionary<EidolonCoupleConditionType, DescBuilder> {
                {
                    EidolonCoupleConditionType.EidolonPocession,
                    BuildDescEidolonPocession
                },
                {
                    EidolonCoupleConditionType.EidolonLevel,
                    BuildDescEidolonLevel
                },
                {
                    EidolonCoupleConditionType.EidolonLevelSum,
                    BuildDescEidolonLevelSum
                },
                {
                    EidolonCoupleConditionType.HeroElementPrestige,
                    BuildDescHeroElement
                }
            };
        }

        /// <summary>
        /// Both the data update and the refresh run Setup, so the row text follows the condition's
        /// progress when the list is refreshed in place.
        /// </summary>
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            Setup(d as DataEidolonCoupleCondition);
        }

        protected override void OnItemRefresh(int i, object d)
        {
            base.OnItemRefresh(i, d);
            Setup(d as DataEidolonCoupleCondition);
        }

        private static DescBuilder GetDescBuilder(EidolonCoupleConditionType type)
        {
            var builder = default(DescBuilder);
            descBuilders.TryGetValue(type, out builder);
            return builder;
        }

        /// <summary>
        /// Possession text needs only the name; the level values are ignored.
        /// </summary>
        private static string BuildDescEidolonPocession(string name, long current, long target)
        {
            return StringConstants.Format(EidolonStrings.CoupleCondEidolonPocession, name);
        }

        private static string BuildDescEidolonLevel(string name, long current, long target)
        {
            var valueFormat = EidolonStrings.CoupleCondEidolonLevel;
            // target appears twice in the arguments so the format can place the goal in two spots,
            // once as the requirement and once after the current value.
            return StringConstants.Format(valueFormat, name, target, current, target);
        }

        private static string BuildDescEidolonLevelSum(string name, long current, long target)
        {
            var valueFormat = EidolonStrings.CoupleCondEidolonLevelSum;
            // Level-sum text carries no name, only the goal and current values.
            return StringConstants.Format(valueFormat, target, current, target);
        }

        private static string BuildDescHeroElement(string name, long current, long target)
        {
            var valueFormat = EidolonStrings.CoupleCondHeroElementPrestige;
            return StringConstants.Format(valueFormat, name, target, current, target);
        }

        private void Setup(DataEidolonCoupleCondition dataCond)
        {
            if (dataCond == null)
            {
                Clear();
                return;
            }
            var builder = GetDescBuilder(dataCond.Type);
            var desc = builder(dataCond.Name, dataCond.Current, dataCond.Target);
            labelCond.SetTextEx(desc);
            labelCond.SetColorEx(dataCond.IsMet ? cMet : cUnmet);
            goMet.SetActiveEx(dataCond.IsMet);
        }

        private void Clear()
        {
            labelCond.SetTextEx(string.Empty);
            goMet.SetActiveEx(false);
        }

        /// <summary>
        /// Gives all four builders one signature so they fit in the dictionary, even those that
        /// ignore some arguments.
        /// </summary>
        private delegate string DescBuilder(string name, long current, long target);
    }

    /// <summary>
    /// Shows a couple's conditions by copying them into a list owned by this view, so the provider
    /// never holds the couple's own collection; each Setup replaces the previous contents, and
    /// Clear pushes an empty list.
    /// </summary>
    public class GUIEidolonCoupleConditions : GUIView
    {
        [SerializeField]
        private UIListView listConds;

        private List<DataEidolonCoupleCondition> conditions;

        private UILayoutViewDataProvider dataProvider;

        public GUIEidolonCoupleConditions()
        {
            conditions = new List<DataEidolonCoupleCondition>();
            dataProvider = new UILayoutViewDataProvider(UILayoutViewOption.None);
        }

        public void Setup(DataEidolonCouple couple)
        {
            if (couple == null)
            {
                Clear();
                return;
            }
            conditions.Clear();
            conditions.AddRange(couple.Conditions);
            dataProvider.Set(conditions);
            listConds.SetData(dataProvider, true, true);
        }
        
        public void Clear()
        {
            conditions.Clear();
            dataProvider.Set(conditions);
            listConds.SetData(dataProvider, true, true);
        }
    }
}
