/*
 * Drives the crystal transport screen. It animates a capped set of transport carriers drifting
 * left to right across an on-screen band, keeps the player's own carrier on screen separately, and
 * shows faction rank, daily counts, double-income times and a rotating red-ship notice. OnShow
 * subscribes to manager and per-second events and registers four timed callbacks, and OnHide
 * undoes each of them, so the two must stay paired. Each frame, Update first prunes expired
 * carriers from the shared runCache list. It then either spawns one carrier every 5.5 seconds or,
 * during a refresh, fades all carriers out for two seconds before rebuilding them.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportMain : GUIWindow
    {
        /// <summary>
        /// Slot cycled through by AddNewCarrier; its integer value becomes the carrier's line,
        /// which sets sprite depth. Max only marks the wrap point and is never left assigned to
        /// addType.
        /// </summary>
        private enum AddShowCarrierType
        {
            Quality = 0,
            RankHigh,
            RankLow,
            BeRob,
            Rob,
            Max
        }

        /// <summary>
        /// Template spots indexed by RaffleColorType value; InitUI hides them and AddCarrier clones
        /// the one matching a carrier's colour.
        /// </summary>
        public CrystalTransportSpot[] spot;
        /// <summary>
        /// The local positions of these two markers bound the band the carriers travel through;
        /// OnShow falls back to fixed values when either is missing.
        /// </summary>
        public Transform leftTopPoint;
        public Transform rightBottomPoint;

        public GameObject topArea;
        public GameObject goDoubleIncomeStart;
        public GameObject doubleIncomeLabelGo;
        public UILabel doubleIncomeLabel;
        public UILabel redShipIncomeLabel;

        public GameObject redShipTipGo;
        public UILabel redShipTipLabel;


        // 右上角排名
        public UILabel rankTitleLabel;
        public UILabel rankScoreLabel;
        public UILabel rankLabel;
        public UIUnifiedIcon[] rankItems;
        public GameObject btnRank;

        // 最高军团列表
        public UILabel[] topRankFactionNames;
        public UILabel[] topRankFactionScores;
        public GameObject btnFactionRank;

        //底部
        public GameObject btnRefresh;
        public UILabel refreshBtnLabel;
        public GUICrystalTransportTarget targetView;
        public GameObject btnFilter;
        public UISprite filterSp;
        public UILabel labelTransportCount;
        public UILabel labelFreeSnatchCount;
        public GameObject goSnatchCost;
        public UILabel labelSnatchCost;
        public GameObject goSnatchCountUnenough;

        //开始护送
        public GameObject goBtnLogClose;
        public GameObject btnOpenSetout;
        public GameObject btnTransportRecord;
        public UILabel transportRecordBtnLabel;
        public GUICrystalTransportRecord recordView;
        public GUICrystalTransportEventLog eventLog;

        /// <summary>
        /// Next slot for AddNewCarrier, advancing one step per successful add and wrapping at Max.
        /// </summary>
        private AddShowCarrierType addType = AddShowCarrierType.Quality;
        /// <summary>
        /// Shared run data whose carriers list and selfCarrierID this window reads and prunes;
        /// Update does nothing while it is null.
        /// </summary>
        private DataCrystalTransportRun runCache = null;
        private ConfCrystalTransportConst constConfig = null;
        /// <summary>
        /// Unscaled seconds since the last spawn; a new carrier is added once this passes 5.5.
        /// </summary>
        private float waitTime = 0f;
        /// <summary>
        /// Unscaled seconds since the refresh button started a fade; after 2 the carriers are
        /// rebuilt.
        /// </summary>
        private float refreshPassTime = 0f;
        private bool isRefreshing = false;

        /// <summary>
        /// Amplitude of the vertical sine wobble in GetNow, in the same local units as the band.
        /// </summary>
        public float highScale = 0.06f;
        /// <summary>
        /// Multiplier on progress inside the sine, so higher values give more waves over one
        /// crossing.
        /// </summary>
        public float frequency = 150f;
        /// <summary>
        /// Together with widthX this maps progress 0..1 to a horizontal position; both are set in
        /// OnShow.
        /// </summary>
        private float leftX;
        private int widthX;
        /// <summary>
        /// Y positions per data line from CrystalTransportTool.GetLinePositions; AddCarrier indexes
        /// it with dataCarrier.line - 1.
        /// </summary>
        private float[] linePos;

        /// <summary>
        /// Visible non-self carriers, capped at showAirshipMaxCount by Update and RefreshCarrier.
        /// </summary>
        private List<CrystalTransportCarrierShow> showCarriers = new List<CrystalTransportCarrierShow>();
        /// <summary>
        /// The player's own carrier, kept outside showCarriers so pruning and refresh treat it
        /// separately; null means UpdateSelfCarrier will try to create it.
        /// </summary>
        private CrystalTransportCarrierShow selfCarrierShow = null;
        /// <summary>
        /// Filter toggle state; flips on each filter click and is reset to false in OnShow.
        /// </summary>
        bool isPushHighQuality = false;

        /*************************************************
        * 公共信息区域 
        **************************************************/
        const int SPECIAL_INCOME_INTERVAL = 1;
        /// <summary>
        /// Wall-clock time of the last accepted refresh; it is also set in OnInit, so the first
        /// refresh is held back by rescanTime too.
        /// </summary>
        private DateTime lastRefreshTime;
        
        #region IGameWindowInterface

        /// <summary>
        /// Caches config and run data before InitUI so later handlers can use them.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            constConfig = Config.crystaltransportconst;
            // This is the same object OnShow later reads through DataRun for the set-out and rob
            // counts.
            runCache = Singleton<DataRun>.Instance.crystalTransportData;
            InitUI();
            lastRefreshTime = DateTime.Now;
        }


        /// <summary>
        /// Shows the filter marker according to isPushHighQuality and rebuilds the carrier set
        /// through RefreshCarrier.
        /// </summary>
        private void OnClickFilterBtn()
        {
            filterSp.SetActiveEx(isPushHighQuality);
            RefreshCarrier();
        }

        /// <summary>
        /// Sets static texts, wires buttons, and hides the template spots so only clones made by
        /// AddCarrier are visible.
        /// </summary>
        private void InitUI()
        {
            InitUILabel();
            InitUIEvent();
            targetView.OnInit();
            int count = spot.Length;
            for (int i = 0; i < count; ++i)
            {
                spot[i].SetActiveEx(false);
            }
        }

        private void InitUILabel()
        {
            rankTitleLabel.SetTextEx(Locale.L("ui_crystal_transport_faction_cur_score"));
            transportRecordBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_record"));
            refreshBtnLabel.SetTextEx(Locale.L("common_refresh"));
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            UICrystalTransportBackgroundScene.PreloadBeforeShow(operations);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Red-ship state is reset here and recomputed by RefreshRedShipInfo further down.
            hasFactionRedShip = false;
            Bean<TopRankingListMan>.Instance.IsGUITopRankingListShowing = false;
            recordView.SetActiveEx(false);
            // The set-out button is darkened while the player already has a carrier in flight
            // (roleId above zero).
            btnOpenSetout.SetDarkenEx(runCache.selfCarrierID.roleId > 0);
            Bean<CrystalTransportMan>.Instance.ClearWillShowCarrierFlagIdLineDic();
            Bean<CrystalTransportMan>.Instance.InitTurntable();
            UICrystalTransportBackgroundScene.LoadScene(this);
            if (eventLog != null) eventLog.OnShow();
            CrystalTransportDialog.AddArriveEvent();
            CrystalTransportDialog.AddEndRobEvent();


            // Every handler added here is removed in OnHide; without that pairing a hidden window
            // would keep reacting to manager and tick events.
            Bean<CrystalTransportMan>.Instance.OnRecordEvent += OnRecordEvent;
            Bean<CrystalTransportMan>.Instance.OnUpdateRank += OnUpdateRank;
            Bean<CrystalTransportMan>.Instance.OnCarrierRefresh += RefreshCarrier;
            Bean<LocalUserFactionMan>.Instance.LostMembership += LostMembership;
            Bean<CrystalTransportMan>.Instance.OnRedShipRefresh += RefreshRedShipInfo;
            Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTickEvent;

            // Defaults when markers are missing: left -600, bottom -250, top 200, width 1200, so
            // progress 0.5 lands at x 0.
            leftX = leftTopPoint != null ? leftTopPoint.localPosition.x : -600f;
            var bottom = rightBottomPoint != null ? rightBottomPoint.localPosition.y : -250f;
            var up = leftTopPoint != null ? leftTopPoint.localPosition.y : 200f;
            if (rightBottomPoint != null && leftTopPoint != null)
            {
                widthX = (int)(rightBottomPoint.localPosition.x - leftX);
            }
            else
            {
                widthX = 1200;
            }

            // Must run before OnClickFilterBtn below, since AddCarrier reads linePos when placing
            // carriers.
            linePos = CrystalTransportTool.GetLinePositions(bottom, up);

            if (targetView != null)
            {
                targetView.OnShow();
                targetView.OnRefresh();
            }
            // Forces the filter off and builds the first carrier set through RefreshCarrier.
            isPushHighQuality = false;
            OnClickFilterBtn();

            // With the start time zeroed, RefreshRedShipInfo below compares redShipEffectTime
            // alone against Now until the manager reports a newer red ship.
            Bean<CrystalTransportMan>.Instance.newestRedShipStartTime = 0;

            //打开界面提交数据
            Bean<CrystalTransportMan>.Instance.CommitCrystalTransportWindowOpen();

            TimeCall();
            RefreshRedShipInfo();

            //更新本人阵营排名
            Bean<TopRankingListMan>.Instance.CommitRankingList(RankingType.RankingCrystalTransport, 0, 0, 0, false);
            Bean<CrystalTransportMan>.Instance.hasEnter = true;
            // Remaining set-outs are daily minus used, clamped at zero: daily 3 with 1 used shows
            // 2 of 3, and 4 used shows 0 of 3.
            var transportCount = constConfig.daily_transport_count;
            var transportSetoutCount = Singleton<DataRun>.Instance.crystalTransportData.crystalTransportSetoutCount;
            if (transportSetoutCount < transportCount)
            {
                labelTransportCount.SetTextEx(Locale.L("ui_crystal_transport_count", transportCount - transportSetoutCount, transportCount));
            }
            else
            {
                labelTransportCount.SetTextEx(Locale.L("ui_crystal_transport_count", 0, transportCount));
            }

            // Three snatch states. When the daily limit is reached, a used-up text is shown. With
            // fewer than the free count used, free remaining is shown, e.g. free 2 with 1 used
            // gives 1 of 2. Otherwise the cost of the next snatch is shown, looked up by the count
            // already used.
            var snatchCount = constConfig.daily_snatch_count;
            var freeSnatchCount = constConfig.GetFreeSnatchCount();

            var alreadySnatchCount = Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRobCount;

            if (alreadySnatchCount >= snatchCount)
            {
                goSnatchCountUnenough.SetActiveEx(false);
                goSnatchCost.SetActiveEx(false);
                labelFreeSnatchCount.SetActiveEx(true);
                labelFreeSnatchCount.SetTextEx(Locale.L("ui_crystal_transport_snatch_count_unenough"));
            }
            else if (alreadySnatchCount < freeSnatchCount)
            {
                goSnatchCountUnenough.SetActiveEx(false);
                goSnatchCost.SetActiveEx(false);
                labelFreeSnatchCount.SetActiveEx(true);
                labelFreeSnatchCount.SetTextEx(Locale.L("ui_crystal_transport_free_snatch_cout", freeSnatchCount - alreadySnatchCount, freeSnatchCount));
            }
            else
            {
                goSnatchCountUnenough.SetActiveEx(false);
                goSnatchCost.SetActiveEx(true);
                labelFreeSnatchCount.SetActiveEx(false);
                labelSnatchCost.SetTextEx(constConfig.GetSnatchCost(alreadySnatchCount).cost_count);
            }

            Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple());



            //定时刷新双倍页面
            var startTime1 = TimeUtil.ParseFormattedTimeSpan(constConfig.extraIncomeStartTime1) + SPECIAL_INCOME_INTERVAL;
            // Each boundary of the two double-income windows, pushed SPECIAL_INCOME_INTERVAL past
            // the configured time, schedules TimeCall; the returned handles are kept so OnHide can
            // remove them.
            refreshStartUUID1 = Bean<TimeMan>.Instance.AddRefreshTimeAction(startTime1, TimeCall);
            var endTime1 = TimeUtil.ParseFormattedTimeSpan(constConfig.extraIncomeEndTime1) + SPECIAL_INCOME_INTERVAL;
            refreshEndUUID1 = Bean<TimeMan>.Instance.AddRefreshTimeAction(endTime1, TimeCall);

            var startTime2 = TimeUtil.ParseFormattedTimeSpan(constConfig.extraIncomeStartTime2) + SPECIAL_INCOME_INTERVAL;
            refreshStartUUID2 = Bean<TimeMan>.Instance.AddRefreshTimeAction(startTime2, TimeCall);
            var endTime2 = TimeUtil.ParseFormattedTimeSpan(constConfig.extraIncomeEndTime2) + SPECIAL_INCOME_INTERVAL;
            refreshEndUUID2 = Bean<TimeMan>.Instance.AddRefreshTimeAction(endTime2, TimeCall);

        }

        /// <summary>
        /// Reverses OnShow: unsubscribes every handler, removes the four timed callbacks, stops
        /// carrier updates by clearing isWorking, and destroys all carrier clones.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            hasFactionRedShip = false;

            Bean<CrystalTransportMan>.Instance.OnRecordEvent -= OnRecordEvent;
            Bean<CrystalTransportMan>.Instance.OnUpdateRank -= OnUpdateRank;
            Bean<CrystalTransportMan>.Instance.OnCarrierRefresh -= RefreshCarrier;
            Bean<LocalUserFactionMan>.Instance.LostMembership -= LostMembership;
            Bean<CrystalTransportMan>.Instance.OnRedShipRefresh -= RefreshRedShipInfo;
            Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondTickEvent;

            Bean<TimeMan>.Instance.RemoveRefreshTimeAction(refreshStartUUID1);
            Bean<TimeMan>.Instance.RemoveRefreshTimeAction(refreshEndUUID1);
            Bean<TimeMan>.Instance.RemoveRefreshTimeAction(refreshStartUUID2);
            Bean<TimeMan>.Instance.RemoveRefreshTimeAction(refreshEndUUID2);
            if (targetView != null) targetView.OnHide();
            // With isWorking false, UpdateCarrier and UpdateSelfCarrier return early.
            Bean<CrystalTransportMan>.Instance.isWorking = false;
            UICrystalTransportBackgroundScene.UnloadScene();

            eventLog.OnHide();
            Bean<UIMan>.Instance.NavigateHide(new CmdPublicChatSimple());

            // This also releases beingSelected on the data carriers and clears the manager's
            // flag-to-line map.
            ClearShowCarriers();
            //提交窗口关闭
            Bean<CrystalTransportMan>.Instance.CommitCrystalTransportWindowClose();

            //关闭界面将红船次数置空
            Bean<CrystalTransportMan>.Instance.newestRedShipStartTime = 0;
            Bean<CrystalTransportMan>.Instance.centerBtnstatus = "1";
        }

        /// <summary>
        /// Invoked when the player leaves their faction while this window is open; shows an error
        /// and navigates to the main town.
        /// </summary>
        private void LostMembership()
        {
            UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.Lost);
            Bean<UIMan>.Instance.NavigateShow(new GUIMainTown.Cmd(), null, true);
        }

        /// <summary>
        /// Callback for the timed actions, also called directly from OnShow; uid is ignored. It
        /// hides the start marker and writes all four configured double-income times into the
        /// label, so the text does not depend on the current time.
        /// </summary>
        private void TimeCall(int uid = 0)
        {
            goDoubleIncomeStart.SetActiveEx(false);
            doubleIncomeLabel.SetActiveEx(true);
            doubleIncomeLabel.SetTextEx(Locale.L("ui_crystal_transport_double_income_title",
                TimeUtil.LitsFormatTimePeriod(TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime1)),
                TimeUtil.LitsFormatTimePeriod(TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime1)),
                TimeUtil.LitsFormatTimePeriod(TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime2)),
                TimeUtil.LitsFormatTimePeriod(TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime2))));
        }

        #endregion

        /*************************************************
        * 红船显隐 
        **************************************************/
        private bool hasFactionRedShip = false;
        int redShipTipTick = 0;//轮播的提示计时
        /// <summary>
        /// Runs every second while a red ship is active. The counter must exceed
        /// redShipTipInterval, so with an interval of 5 the tip and the double-income label swap on
        /// every sixth tick, always into opposite states. The tip text is rewritten on each tick to
        /// update the remaining time.
        /// </summary>
        private void OnSecondTickEvent()
        {
            if (hasFactionRedShip)
            {
                if (++redShipTipTick > Config.crystaltransportconst.redShipTipInterval)
                {
                    redShipTipTick = 0;
                    if (redShipTipGo != null)
                    {
                        var isShow = redShipTipGo.activeSelf;
                        redShipTipGo.SetActiveEx(!isShow);
                        doubleIncomeLabelGo.SetActiveEx(isShow);
                    }
                }
                redShipTipLabel.SetTextEx(Locale.L("ui_crystal_transport_red_ship_special_tip",
                    (string.IsNullOrEmpty(Bean<CrystalTransportMan>.Instance.newestRedShipOwner)) ? Locale.L("ui_crystal_transport_red_ship_special_tip_name_empty") : Bean<CrystalTransportMan>.Instance.newestRedShipOwner,
                    Config.crystaltransportconst.special_income_factor * 100,
                     CrystalTransportTool.FormatRedShipEffectLeftTime(Bean<CrystalTransportMan>.Instance.newestRedShipStartTime)));
            }
        }

        /// <summary>
        /// A red ship counts as active while its start time plus redShipEffectTime is still later
        /// than Now. When active, topArea is set to status 2, the rotation counter is reset and the
        /// tip is shown. When inactive, status is 1 and the double-income label shows instead. A
        /// special_income_factor of 0.5 displays as 50.
        /// </summary>
        private void RefreshRedShipInfo()
        {
            if (Bean<CrystalTransportMan>.Instance.newestRedShipStartTime + Config.crystaltransportconst.redShipEffectTime > Bean<TimeMan>.Instance.Now)
            {
                hasFactionRedShip = true;
                redShipTipTick = 0;
                UIStatus.SetStatus(topArea, "2");
                //float数值
                redShipTipLabel.SetTextEx(Locale.L("ui_crystal_transport_red_ship_special_tip",
                    (string.IsNullOrEmpty(Bean<CrystalTransportMan>.Instance.newestRedShipOwner)) ? Locale.L("ui_crystal_transport_red_ship_special_tip_name_empty") : Bean<CrystalTransportMan>.Instance.newestRedShipOwner,
                    Config.crystaltransportconst.special_income_factor * 100,
                    CrystalTransportTool.FormatRedShipEffectLeftTime(Bean<CrystalTransportMan>.Instance.newestRedShipStartTime)));
                redShipIncomeLabel.SetTextEx(Locale.L("ui_crystal_transport_red_ship_special_income", Config.crystaltransportconst.special_income_factor * 100));
                redShipTipGo.SetActiveEx(true);
                doubleIncomeLabelGo.SetActiveEx(false);
            }
            else
            {
                hasFactionRedShip = false;
                UIStatus.SetStatus(topArea, "1");
                redShipTipGo.SetActiveEx(false);
                doubleIncomeLabelGo.SetActiveEx(true);
            }
        }

        /// <summary>
        /// Fills the own-faction panel and the top-ten list from the manager. Bonus icons are shown
        /// for the first bonus.Length slots and hidden beyond that; with no rank info all icons are
        /// hidden and the score reads 0.
        /// </summary>
        private void OnUpdateRank()
        {
            var targetInfo = Bean<CrystalTransportMan>.Instance.GetMyFactionRankInfo(Bean<LocalUserFactionMan>.Instance.FactionId);
            if (targetInfo != null)
            {
                rankLabel.SetTextEx(Locale.L("ui_crystal_transport_faction_cur_rank", targetInfo.rank));
                rankScoreLabel.SetTextEx(targetInfo.score.ToString());
                var bonus = Bean<CrystalTransportMan>.Instance.GetBonusesByRank(targetInfo.rank);
                var count = bonus != null ? bonus.Length : 0;
                for (var i = 0; i < rankItems.Length; ++i)
                {
                    if (i < count)
                    {
                        rankItems[i].SetActiveEx(true);
                        rankItems[i].Params.ShowTip = true;
                        rankItems[i].Show(bonus[i]).SetCount(bonus[i].bonus_count);
                    }
                    else { rankItems[i].SetActiveEx(false); }
                }
            }
            else
            {
                rankLabel.SetLocalTextEx("common_rank_none");
                rankScoreLabel.SetTextEx("0");
                for (var i = 0; i < rankItems.Length; ++i)
                {
                    rankItems[i].SetActiveEx(false);
                }
            }

            var cout1 = topRankFactionNames.Length;
            var cout2 = topRankFactionScores.Length;
            // Ranks 1 to 10 map to array index rank - 1. The loop stops once the rank exceeds both
            // label arrays, and a rank with no info gets the empty-name text and a blank score.
            for (int i = 1; i < 11; i++)
            {
                if (i > cout1 && i > cout2) return;
                var info = Bean<CrystalTransportMan>.Instance.GetFactionRankInfo(i);
                var index = i - 1;
                //公会名称
                if (index < cout1)
                {
                    topRankFactionNames[index].SetTextEx(info != null ? Locale.L("ui_crystal_transport_faction_rank_name", i, info.name) : Locale.L("ui_crystal_transport_faction_rank_name_none", i));
                }

                //公会排名
                if (index < cout2)
                {
                    topRankFactionScores[index].SetTextEx(info != null ? info.score.ToString() : "");
                }
            }

        }

        /// <summary>
        /// Sorts the received list in place with SortRecordByTime, then opens the record view with
        /// it.
        /// </summary>
        private void OnRecordEvent(List<DataCrystalTransportRecord> list)
        {
            list.Sort(CrystalTransportTool.SortRecordByTime);
            recordView.SetActiveEx(true);
            recordView.ShowRecord(list);
        }


        /// <summary>
        /// Destroys every non-self clone and the self clone, first clearing beingSelected on each
        /// matching data carrier. Entries whose clone is already null are skipped but still dropped
        /// by Clear. UpdateSelfCarrier later recreates the self carrier because selfCarrierShow
        /// ends up null.
        /// </summary>
        private void ClearShowCarriers()
        {
            int count = showCarriers.Count;
            for (int i = 0; i < count; i++)
            {
                if (showCarriers[i].carrier == null)
                {
                    continue;
                }
                var dataCarrier = Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(showCarriers[i].carrierID);
                if (dataCarrier != null) dataCarrier.beingSelected = false;
                DestroyImmediate(showCarriers[i].carrier.gameObject);
                showCarriers[i].carrier = null;
            }
            showCarriers.Clear();
            Bean<CrystalTransportMan>.Instance.ClearWillShowCarrierFlagIdLineDic();
            if (selfCarrierShow != null)
            {
                if (selfCarrierShow.carrier != null)
                {
                    DestroyImmediate(selfCarrierShow.carrier.gameObject);
                    selfCarrierShow.carrier = null;
                }
                selfCarrierShow = null;
            }
        }

        /// <summary>
        /// Pruning comes first so no expired carrier is moved or counted. During a refresh,
        /// carriers keep moving while SetCarrierPositionAlpha fades them by refreshPassTime; past 2
        /// seconds the set is rebuilt. Otherwise one carrier is added at most every 5.5 unscaled
        /// seconds while under the cap.
        /// </summary>
        void Update()
        {
            if (runCache != null)
            {
                ClearOldCarriers();
                if (isRefreshing)
                {
                    if (refreshPassTime > 2f)
                    {
                        isRefreshing = false;
                        RefreshCarrier();
                    }
                    else
                    {
                        UpdateCarrier();
                        refreshPassTime += Time.unscaledDeltaTime;
                    }

                }
                else
                {
                    waitTime += Time.unscaledDeltaTime;
                    if (showCarriers.Count < constConfig.showAirshipMaxCount && waitTime > 5.5f)
                    {
                        waitTime = 0;
                        AddNewCarrier();
                    }
                    UpdateCarrier();
                }
                UpdateSelfCarrier();
            }
        }

        /// <summary>
        /// Keeps the own carrier's position and timer label current; when no clone exists it calls
        /// AddSelfCarrier, which does nothing unless selfCarrierID is set.
        /// </summary>
        private void UpdateSelfCarrier()
        {

            if (!Bean<CrystalTransportMan>.Instance.isWorking) return;
            if (selfCarrierShow != null)
            {
                var dataCarrier = Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(selfCarrierShow.carrierID);
                if (dataCarrier != null)
                {
                    SetCarrierPositionAlpha(dataCarrier, selfCarrierShow);
                    // The fight marker shows while the carrier has plunder info.
                    selfCarrierShow.carrier.fightSprite.SetActiveEx(dataCarrier.plunderInfo != null);

                    selfCarrierShow.carrier.label[0].SetTextEx(CrystalTransportTool.FormatCarrierLeftTimeForMain(dataCarrier));
                    selfCarrierShow.carrier.label[1].SetTextEx("");
                }
            }
            else
            {
                AddSelfCarrier();
            }
        }

        /// <summary>
        /// Moves each visible carrier and refreshes its faction name and first member's role name,
        /// or a blank name when the team has no members.
        /// </summary>
        private void UpdateCarrier()
        {

            if (!Bean<CrystalTransportMan>.Instance.isWorking) return;
            int count = showCarriers.Count;
            for (int i = 0; i < count; i++)
            {
                var dataCarrier = Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(showCarriers[i].carrierID);
                if (dataCarrier != null)
                {
                    SetCarrierPositionAlpha(dataCarrier, showCarriers[i]);
                    showCarriers[i].carrier.fightSprite.SetActiveEx(dataCarrier.plunderInfo != null);

                    showCarriers[i].carrier.label[0].SetTextEx(dataCarrier.teamInfo.factionName);
                    showCarriers[i].carrier.label[1].SetTextEx(dataCarrier.teamInfo.members.Count > 0 ? dataCarrier.teamInfo.members[0].roleName : "");
                }
            }
        }

        /// <summary>
        /// Clones the template spot whose index equals the colour value, placing it under the
        /// template's parent at unit scale. Colour None leaves show.carrier null, which callers
        /// test to detect failure.
        /// </summary>
        private void AddCarrier(CrystalTransportCarrierShow show)
        {
            if (show.color == RaffleColorType.None) return;
            CrystalTransportSpot spotTarget = spot[(int)show.color];
            var go = Instantiate(spotTarget.gameObject).GetComponent<CrystalTransportSpot>();
            go.transform.parent = spotTarget.transform.parent;
            go.transform.localScale = Vector3.one;
            go.fightSprite.SetActiveEx(false);
            show.carrier = go;
        }

        /// <summary>
        /// selfCarrierShow is assigned before AddCarrier because the isSelf branch there writes
        /// labels through this field; if no clone is made it is reset so the next frame retries.
        /// </summary>
        private void AddSelfCarrier()
        {
            if (runCache.selfCarrierID.roleId != 0)
            {
                selfCarrierShow = new CrystalTransportCarrierShow()
                {
                    carrierID = runCache.selfCarrierID
                };
                AddCarrier(selfCarrierShow, 0, true);
                if (selfCarrierShow.carrier == null) selfCarrierShow = null;
            }
        }

        /// <summary>
        /// Picks a random carrier from the manager and places it on the current addType slot.
        /// Returns false when none is available or no clone was made, which ends the fill loop in
        /// RefreshCarrier; addType only advances on success.
        /// </summary>
        private bool AddNewCarrier()
        {
            DataCrystalTransportCarrier newDataCarrier = null;
            newDataCarrier = Bean<CrystalTransportMan>.Instance.GetRandomShowCarrierData();

            CrystalTransportCarrierShow newCarrier = null;
            if (newDataCarrier != null)
            {
                newCarrier = new CrystalTransportCarrierShow()
                {
                    carrierID = newDataCarrier.carrierID
                };
            }
            if (newCarrier != null)
            {
                AddCarrier(newCarrier, (int)addType, false);
                if (newCarrier.carrier == null) return false;
                showCarriers.Add(newCarrier);
                this.addType = addType + 1;
                if (addType == AddShowCarrierType.Max)
                {
                    addType = AddShowCarrierType.Quality;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The Y lane is fixed once per data carrier and stored on it, so a carrier rebuilt after a
        /// refresh reappears at the same height.
        /// </summary>
        private void AddCarrier(CrystalTransportCarrierShow newCarrier, int line, bool isSelf)
        {
            newCarrier.line = line;
            newCarrier.randFloat = Rand.RandomInt(-20, 20) / 10.0f;

            var dataCarrier = Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(newCarrier.carrierID);
            if (dataCarrier == null) return;
            if (dataCarrier.hasYLined)
            {
                newCarrier.lineY = dataCarrier.lineY;
            }
            else
            {

                dataCarrier.hasYLined = true;
                // The data line is 1-based; a value below 1 means unassigned, and a random line is
                // drawn.
                if (dataCarrier.line < 1) dataCarrier.line = CrystalTransportTool.GetRandomDataCarrierLine(1, 4);
                dataCarrier.randFloat = CrystalTransportTool.GetRandomLittleFloatForLine(Config.crystaltransportconst.showAirshipRandFloatMin, Config.crystaltransportconst.showAirshipRandFloatMax);
                dataCarrier.lineY = dataCarrier.line <= linePos.Length ? linePos[dataCarrier.line - 1] : 0;
                dataCarrier.lineY += dataCarrier.randFloat;
                newCarrier.lineY = dataCarrier.lineY;
            }

            newCarrier.color = dataCarrier.teamInfo.maxCrystalColor;
            AddCarrier(newCarrier);
            // carrier is set by the colour-based AddCarrier above. If maxCrystalColor is None it
            // stays null, and the setup below is skipped.
            if (newCarrier.carrier == null) return;
            newCarrier.carrier.selfSprite.SetActiveEx(isSelf);
            var passTime = Bean<TimeMan>.Instance.Now - dataCarrier.startTime;

            // Resetting both pass-time fields to 0 makes SetCarrierPositionAlpha snap to the
            // server elapsed time on this first call instead of accumulating.
            dataCarrier.progress = (float)passTime / constConfig.shippingTime;
            dataCarrier.startShowBasePassTime = 0;
            dataCarrier.startShowPassTime = 0;
            SetCarrierPositionAlpha(dataCarrier, newCarrier);
            newCarrier.carrier.flagSprite.depth = 14 + newCarrier.line;
            newCarrier.carrier.fightSprite.depth = newCarrier.carrier.flagSprite.depth + 1;
            newCarrier.carrier.selfSprite.depth = newCarrier.carrier.fightSprite.depth;
            if (isSelf)
            {
                selfCarrierShow.carrier.label[0].SetTextEx(CrystalTransportTool.FormatCarrierLeftTimeForMain(dataCarrier));
                selfCarrierShow.carrier.label[1].SetTextEx("");
            }
            else
            {
                newCarrier.carrier.label[0].SetTextEx(dataCarrier.teamInfo.factionName);
                newCarrier.carrier.label[1].SetTextEx(dataCarrier.teamInfo.members.Count > 0 ? dataCarrier.teamInfo.members[0].roleName : "");
            }
            newCarrier.carrier.gameObject.SetActiveEx(true);
            // Clicking the flag forwards to the show object's own OnClick.
            UIEventUtils.OnClick(newCarrier.carrier.flagSprite.gameObject, newCarrier.OnClick);
        }

        // 返回 加上逻辑偏移值后 的UI坐标
        public Vector3 GetNow(float lineY, float progress, float highScale, float frequency)
        {                                   // 根据进度获取基础坐标 + 起伏度 * sin曲线的返回数值
            // With leftX -600, widthX 1200 and progress 0.25, x is -300; y departs from lineY by
            // at most highScale.
            return new Vector3(leftX + progress * widthX, lineY + highScale * Mathf.Sin(progress * frequency), 0);
        }

        //改变船的透明度和位置
        private void SetCarrierPositionAlpha(DataCrystalTransportCarrier data, CrystalTransportCarrierShow carrierShow)
        {
            // Server time is a whole-unit long, so while passTime is unchanged, frame time is
            // added to startShowPassTime for smooth motion; when passTime changes the value snaps
            // to it. progress is then startShowPassTime / shippingTime.
            var passTime = Bean<TimeMan>.Instance.Now - data.startTime;
            if (data.startShowBasePassTime == passTime)
            {
                data.startShowPassTime += Time.deltaTime;
            }
            else
            {
                data.startShowBasePassTime = passTime;
                data.startShowPassTime = passTime;
            }
            data.progress = data.startShowPassTime / constConfig.shippingTime;


            carrierShow.carrier.transform.localPosition = GetNow(carrierShow.lineY, data.progress, highScale, frequency);

            //setAlpha
            var alpha = 1.0f;
            // Fades out over the last tenth: progress 0.95 gives 1 - 0.05 * 5 = 0.75.
            if (data.progress > 0.9f)
            {
                alpha = 1 - (data.progress - 0.90f) * 5;
            }
            // Fades in over the first 2 seconds of elapsed time, e.g. 0.5 seconds gives a quarter
            // alpha.
            if (data.startShowPassTime < 2)
            {
                alpha *= data.startShowPassTime / 2;
            }
            // During a refresh, alpha shrinks linearly to zero over the 2 second fade: 1.5 seconds
            // in gives 0.25.
            if (isRefreshing)
            {
                alpha *= (2f - refreshPassTime) / 2f;
            }
            carrierShow.carrier.flagSprite.SetAlphaEx(alpha);
            carrierShow.carrier.fightSprite.SetAlphaEx(alpha);
            carrierShow.carrier.selfSprite.SetAlphaEx(alpha);
            if (carrierShow.carrier.label != null)
            {
                for (var i = 0; i < carrierShow.carrier.label.Length; ++i)
                {
                    carrierShow.carrier.label[i].SetAlphaEx(alpha);
                }
            }
        }

        /// <summary>
        /// Linear search of showCarriers by id.
        /// </summary>
        private bool IsShow(PlayerId carrierID)
        {
            int count = showCarriers.Count;
            for (int i = 0; i < count; i++)
            {
                if (showCarriers[i].carrierID == carrierID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks runCache.carriers backwards so RemoveAt does not skip entries. Carriers older than
        /// shippingTime lose their clone and flag-line entry, are removed from the list, and the
        /// manager broadcasts their disappearance. The own carrier is handled after the loop: once
        /// expired its clone is destroyed and selfCarrierID resets to zero. An expired red carrier
        /// of the player's faction, or an own red one, triggers a red-ship recompute.
        /// </summary>
        private void ClearOldCarriers()
        {
            int count;
            long now = Bean<TimeMan>.Instance.Now;
            int shippingTime = constConfig.shippingTime;
            bool findRedship = false;

            long factionId = Bean<LocalUserFactionMan>.Instance.FactionId;
            long roleId = Singleton<DataRun>.Instance.user.roleid;
            count = runCache.carriers.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                if (now - runCache.carriers[i].startTime <= shippingTime)
                {
                    continue;
                }
                // The own carrier is skipped here so that its clone in selfCarrierShow is handled
                // in the block below.
                if (runCache.carriers[i].carrierID == runCache.selfCarrierID) continue;
                RemoveCarrier(runCache.carriers[i].carrierID);
                Bean<CrystalTransportMan>.Instance.RemoveFlagIdRelatedLineFromDic(runCache.carriers[i].flagId, runCache.carriers[i].line);
                if (runCache.carriers[i].teamInfo.factionID == factionId && runCache.carriers[i].teamInfo.maxCrystalColor == RaffleColorType.Red) findRedship = true;
                var disappearCarrierId = runCache.carriers[i].carrierID;
                runCache.carriers.RemoveAt(i);
                Bean<CrystalTransportMan>.Instance.BroadcastCarrierDisappear(disappearCarrierId);
            }

            if (runCache.selfCarrierID.roleId != 0)
            {
                var myself = Bean<CrystalTransportMan>.Instance.GetCarrierByCarrierID(runCache.selfCarrierID);
                if (myself != null)
                {
                    if (now - myself.startTime > shippingTime)
                    {
                        if (selfCarrierShow != null)
                        {
                            DestroyImmediate(selfCarrierShow.carrier.gameObject);
                            selfCarrierShow.carrier = null;
                        }
                        Bean<CrystalTransportMan>.Instance.RemoveFlagIdRelatedLineFromDic(myself.flagId, myself.line);
                        selfCarrierShow = null;
                        if (myself.teamInfo.maxCrystalColor == RaffleColorType.Red) findRedship = true;
                        // A zero id marks no own carrier, which re-enables the set-out button
                        // below and stops AddSelfCarrier.
                        runCache.selfCarrierID = new PlayerId(0, 0);
                        runCache.carriers.Remove(myself);
                    }
                }
            }

            if (findRedship) RefreshRedShipInfo();
            btnOpenSetout.SetDarkenEx(runCache.selfCarrierID.roleId > 0);
        }

        /// <summary>
        /// Returns false for the own carrier, which lives in selfCarrierShow; otherwise removes and
        /// destroys the first matching clone and returns whether one was found.
        /// </summary>
        private bool RemoveCarrier(PlayerId carrierID)
        {
            if (carrierID == runCache.selfCarrierID)
            {
                return false;
            }
            int count = showCarriers.Count;
            for (int i = 0; i < count; i++)
            {
                CrystalTransportCarrierShow carrierShow = showCarriers[i];
                if (carrierShow.carrierID == carrierID)
                {
                    showCarriers.RemoveAt(i);
                    DestroyImmediate(carrierShow.carrier.gameObject);
                    carrierShow.carrier = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The record button and the log close button share one toggle handler, and both rank
        /// buttons open the same leaderboard.
        /// </summary>
        private void InitUIEvent()
        {
            btnTransportRecord.OnClick(OnClickTransportRecordButton);
            btnRefresh.OnClick(OnClickRefreshButton);
            btnFilter.OnClick(()=>
            {
                isPushHighQuality = !isPushHighQuality;
                OnClickFilterBtn();
            });
            btnRank.OnClick(OnClickRankButton);
            btnFactionRank.OnClick(OnClickRankButton);
            btnOpenSetout.OnClick(OnClickBtnOpenSetout);
            goBtnLogClose.OnClick(OnClickTransportRecordButton);
        }

        /// <summary>
        /// Opens set-out only when no carrier is in flight, and then only if daily set-outs remain
        /// or a crystal colour is already held.
        /// </summary>
        private void OnClickBtnOpenSetout()
        {
            if (runCache.selfCarrierID.roleId == 0)
            {
                if (Singleton<DataRun>.Instance.crystalTransportData.crystalTransportSetoutCount < constConfig.daily_transport_count || Singleton<DataRun>.Instance.crystalTransportData.crystalColor != RaffleColorType.None)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUICrystalTransportSetout.Cmd());
                }
                else
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_set_out_count_unenough"));
                }
            }
            else
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_set_out_shiping"));
            }
        }

        /// <summary>
        /// Skips navigation while the blackboard forbids returning from the main content menu.
        /// </summary>
        private void OnClickRankButton()
        {
            if (!UIBlackboard.Instance.CanMainContentsMenuReturn)
                return;
            Bean<UIMan>.Instance.NavigateShow(new GUIInnerTopRankingList.Cmd(CmdID.CmdCrystalTransportLeaderboard, CmdID.CmdCyrstalTransportLeaderboardSimplePlayerInfo, new int[] { (int)LeaderboardThumbnail.Turntable }));
        }

        /// <summary>
        /// Closes the record view when it is open; otherwise asks the manager for records, and
        /// OnRecordEvent is what opens the view.
        /// </summary>
        private void OnClickTransportRecordButton()
        {
            if (recordView.GetActiveSelfEx())
            {
                recordView.SetActiveEx(false);
            }
            else
            {
                Bean<CrystalTransportMan>.Instance.CommitCrystalTransportRecords();
            }
        }

        /// <summary>
        /// A refresh is rejected until rescanTime seconds of wall-clock time have passed since the
        /// last accepted one; accepting starts the 2 second fade that Update turns into a rebuild.
        /// </summary>
        private void OnClickRefreshButton()
        {
            if ((DateTime.Now - lastRefreshTime).TotalSeconds < Config.crystaltransportconst.rescanTime)
            {
                UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_refresh_cd", Config.crystaltransportconst.rescanTime));
            }
            else
            {
                lastRefreshTime = DateTime.Now;
                refreshPassTime = 0;
                isRefreshing = true;
            }
        }

        /// <summary>
        /// Also runs on the manager's carrier-refresh event. Clears everything, then adds carriers
        /// until the cap is reached or AddNewCarrier fails, so fewer appear when few carriers are
        /// available.
        /// </summary>
        private void RefreshCarrier()
        {
            ClearShowCarriers();
            while (showCarriers.Count < constConfig.showAirshipMaxCount)
            {
                if (!AddNewCarrier())
                {
                    break;
                }
            }

            if (targetView != null) targetView.OnRefresh();
        }

        /// <summary>
        /// No tutorial targets exist in this window, so lookups return null and steps do nothing.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            return null;
        }
        public override void DoTutorialStep(string buttonAlias, int param)
        {
        }


        /*************************** guild Cmd **************************/
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            /// <summary>
            /// Currency bar layout for this screen, with a rules callback for the regulation popup.
            /// </summary>
            public CmdCommonCurrency()
                : base(CmdID.CmdCrystalTransportCommonCurrency)
            {
                regulationCallBack = ()=>UIRegulationMan.ShowCrystalTransportRegulation();
                info = GUICommonCurrency.LayoutCrystalTransport;
            }

        }

        public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
        {
            public override CmdID FullChatCmdID => CmdID.CmdCrystalTransportPublicChat;

            public override CmdID SimpleChatCmdID => CmdID.CmdCrystalTransportChatSimple;

            public override Action FullChatCloseAction => _FullChatCloseAction;

            /// <summary>
            /// Closing the full chat reopens the compact chat for this window.
            /// </summary>
            Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple());

            /// <summary>
            /// Compact chat at the bottom left on the world channel, shown in OnShow and hidden in
            /// OnHide.
            /// </summary>
            public CmdPublicChatSimple() : base(CmdID.CmdCrystalTransportChatSimple)
            {
                SelectedChannel = ChatChannel.WORLD;
                WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
                WindowStyle = GUIPublicChatSimple.Style.Guild;
            }
        }

        // 双倍时间刷新ID
        int refreshStartUUID1 = 0;
        /// <summary>
        /// These handles come from AddRefreshTimeAction in OnShow, and OnHide passes all four to
        /// RemoveRefreshTimeAction.
        /// </summary>
        int refreshEndUUID1 = 0;
        int refreshStartUUID2 = 0;
        int refreshEndUUID2 = 0;
    }
}
