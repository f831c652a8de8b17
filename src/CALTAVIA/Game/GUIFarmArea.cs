/*
 * A farm-area tile that shows either one of the player's own areas (FarmAreaData) or a friend's
 * area (GFarmingFriendHistoryStatus); SetData clears the friend data and SetFriendData clears the
 * own data, so at most one source is set at a time. Both setters choose a UIShowState and pass it
 * to SetAreaState, which activates the matching child of stateRoots and drives the moogle
 * animation. Update keeps the countdown label current each frame and moves the tile to Harvest or
 * Normal once the timer ends. OnAreaClicked branches on whichever source is set: it opens farm
 * windows or collects the harvest for own areas, and sends a help request for a friend's area. A
 * successful help ends in OnHelped, which plays the Thanks loop.
 */
using CALTAVIA.Unity;
using LANRAREL;
using LANRAREL.Realm;
using System;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmArea : GUIView
    {
        /// <summary>
        /// Every direct child of this object is wired to OnAreaClicked in Start, alongside btnPlus.
        /// </summary>
        public GameObject btnsRoot;
        public UILabel[] areaName;

        /// <summary>
        /// Indexed by the UIShowState ordinal, so the array order must follow the enum order
        /// (Locked is 0, Thanks is 7); a state whose ordinal is past the array end leaves every
        /// root hidden.
        /// </summary>
        public GameObject[] stateRoots;

        public UILabel timeLeft;

        public GameObject btnPlus;

        public GUIMoogleModel moogleModel;
        
        public UILabel recommandFight;

        public GameObject skillIndicator;
        
        public GameObject expandSkillIndicator;

        /// <summary>
        /// SetAreaState compares these ordinals with stateRoots indices, so reordering or inserting
        /// members changes which root is shown.
        /// </summary>
        public enum UIShowState
        {
            Locked,
            Unconquer,
            Ready,
            Farming,
            NeedHelp,
            Harvest,
            Normal,
            Thanks
        }

        private FarmAreaData areaData;

        private PlayerId friendId;

        /// <summary>
        /// The area name labels are written only on the first SetData call with non-null data;
        /// later calls keep the first name.
        /// </summary>
        private bool isAreaNameInited = false;

        private GFarmingFriendHistoryStatus friendData;

        /// <summary>
        /// Update reads this to avoid calling SetAreaState(Harvest) again on every frame.
        /// </summary>
        private UIShowState currentState;

        void Start()
        {
            for (int i = 0; i < btnsRoot.transform.childCount; i++)
            {
                btnsRoot.transform.GetChild(i).OnClick(OnAreaClicked);
            }
            btnPlus.OnClick(OnAreaClicked);
        }

        /// <summary>
        /// Exactly one root is active afterwards: the one at index (int)state. For example, Ready
        /// (2) turns on stateRoots[2] and turns off all others.
        /// </summary>
        private void SetAreaState(UIShowState state)
        {
            for (int i = 0; i < stateRoots.Length; i++)
            {
                if (i == (int)state)
                {
                    stateRoots[i].SetActiveEx(true);
                }
                else
                {
                    stateRoots[i].SetActiveEx(false);
                }
            }

            // Only Farming, Harvest and NeedHelp start a looping moogle action, each with a random
            // float in [0, 3) as the third argument; every other state hides the moogle. If
            // GetMoogleData returns null, the moogle is left as it was.
            if (state == UIShowState.Farming)
            {
                ConfFarmArea.ConfMoogleModel conf = GetMoogleData();
                if (conf != null)
                    moogleModel.PlayLoopMoogleAction(conf, GUIMoogleModel.Action.Exploring, UnityEngine.Random.Range(0f, 3f));
            }
            else if (state == UIShowState.Harvest)
            {
                ConfFarmArea.ConfMoogleModel conf = GetMoogleData();
                if (conf != null)
                    moogleModel.PlayLoopMoogleAction(conf, GUIMoogleModel.Action.Rewards, UnityEngine.Random.Range(0f, 3f));
            } 
            else if (state == UIShowState.NeedHelp)
            {
                ConfFarmArea.ConfMoogleModel conf = GetMoogleData();
                if (conf != null)
                    moogleModel.PlayLoopMoogleAction(conf, GUIMoogleModel.Action.NeedHelp, UnityEngine.Random.Range(0f, 3f));
            }
            else
            {
                moogleModel.OnHide();
            }

            currentState = state;
        }

        /// <summary>
        /// Sets currentState to Thanks without calling SetAreaState, so the active stateRoots child
        /// does not change; only the moogle switches to the Thanks loop.
        /// </summary>
        private void OnHelped()
        {
            currentState = UIShowState.Thanks;
            var conf = GetMoogleData();
            if (conf != null) 
            {
                moogleModel.PlayLoopMoogleAction(conf, GUIMoogleModel.Action.Thanks, 0);
            }
        }

        /// <summary>
        /// For an own area the config comes straight from the area data. For a friend area it is
        /// looked up by farmAreaId through FarmMan. With neither set it returns null, and callers
        /// then skip the animation.
        /// </summary>
        private ConfFarmArea.ConfMoogleModel GetMoogleData ()
        {
            if (areaData != null)
                return areaData.Conf.moogle_model;
            else if (friendData != null)
                return Bean<FarmMan>.Instance.GetMoogleConf(friendData.farmAreaId);
            else
                return null;
        }

        /// <summary>
        /// A null argument is ignored completely, so the previous source and state are kept.
        /// </summary>
        public void SetData(FarmAreaData data)
        {
            if (data != null)
            {
                friendData = null;
                areaData = data;
                if (!isAreaNameInited)
                {
                    isAreaNameInited = true;
                    foreach (var aName in areaName)
                    {
                        aName.SetTextEx(areaData.Conf.AreaName);
                    }
                }
                skillIndicator.SetActiveEx(data.IsAllSkillIndicatorValidate());
                expandSkillIndicator.SetActiveEx(data.IsExpandSkillIndicatorValidate());
                switch (data.State)
                {
                    case DataFarmRun.FarmState.FS_LOCKED:
                        SetAreaState(UIShowState.Locked);
                        break;
                    // The recommended fight power is read from the area's dungeon config; if that
                    // config is missing, the label keeps its earlier text.
                    case DataFarmRun.FarmState.FS_UNCONQUER:
                        var cfgDungeon = Config.Get<ConfDungeon>(data.Conf.dungeon_id);
                        if (cfgDungeon != null)
                        {
                            recommandFight.SetTextEx(cfgDungeon.req_fight_power);
                        }
                        SetAreaState(UIShowState.Unconquer);
                        break;
                    case DataFarmRun.FarmState.FS_READY:
                        SetAreaState(UIShowState.Ready);
                        break;
                    case DataFarmRun.FarmState.FS_FARMING:
                        SetAreaState(UIShowState.Farming);
                        break;
                    case DataFarmRun.FarmState.FS_HARVEST:
                        SetAreaState(UIShowState.Harvest);
                        break;
                    // An unhandled state is only logged, so the tile keeps whatever state it
                    // showed before.
                    default:
                        LogMan.Log("the map's state is not validate" + data.State);
                        break;
                }
            }
        }

        /// <summary>
        /// Friend tiles never show skill indicators. A locked area shows Locked whatever the
        /// status. An unlocked area shows NeedHelp or Farming only while its timer is running, and
        /// Normal otherwise, including when status is null.
        /// </summary>
        public void SetFriendData(PlayerId friendUuid, bool unlock, GFarmingFriendHistoryStatus status, bool isNeedHelp, ConfFarmArea conf)
        {
            areaData = null;
            friendData = status;
            friendId = friendUuid;
            skillIndicator.SetActiveEx(false);
            expandSkillIndicator.SetActiveEx(false);
            if (unlock)
            {
                if (friendData != null)
                {
                    if (IsFriendAreaFarming(friendData))
                    {
                        timeLeft.SetActiveEx(true);
                        if (isNeedHelp)
                            SetAreaState(UIShowState.NeedHelp);
                        else
                            SetAreaState(UIShowState.Farming);
                    }
                    else
                    {
                        SetAreaState(UIShowState.Normal);
                    }
                }
                else
                {
                    SetAreaState(UIShowState.Normal);
                }
                
            }
            else
            {
                SetAreaState(UIShowState.Locked);
            }            
        }

        /// <summary>
        /// Compares elapsed time with the duration in TimeMan.Now units. Example: start 1000,
        /// duration 600: at Now 1500, 500 &lt; 600 is true; at Now 1600, 600 &lt; 600 is false.
        /// </summary>
        private static bool IsFriendAreaFarming(GFarmingFriendHistoryStatus status)
        {
            if ((Bean<TimeMan>.Instance.Now - status.farmingStartedTime) < status.farmingDuration)
                return true;
            return false;
        }

        /// <summary>
        /// Runs every frame. Own Harvest calls SetAreaState only when the tile is not already in
        /// Harvest. Finished friend farms call SetAreaState again on every frame.
        /// </summary>
        void Update()
        {
            // The own-area branch has priority, matching the at-most-one-source rule that the
            // setters keep.
            if (areaData != null)
            {
                if (areaData.State == DataFarmRun.FarmState.FS_FARMING)
                {
                    timeLeft.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(areaData.GetTimeLeft()));
                }
                else if (areaData.State == DataFarmRun.FarmState.FS_HARVEST && currentState != UIShowState.Harvest)
                {
                    SetAreaState(UIShowState.Harvest);
                }
            }
            else if(friendData != null)
            {
                if (IsFriendAreaFarming(friendData))
                {
                    timeLeft.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(GetTimeSpanLeft(friendData)));
                }
                else
                {
                    // A finished friend farm also replaces a Thanks state set by OnHelped, which
                    // hides the moogle.
                    SetAreaState(UIShowState.Normal);
                }
            }
        }

        /// <summary>
        /// Returns the remaining time as duration + start - now; for example, 600 + 1000 - 1500 =
        /// 100. It is negative once the farm has ended, but Update calls it only while
        /// IsFriendAreaFarming is true.
        /// </summary>
        public static long GetTimeSpanLeft(GFarmingFriendHistoryStatus data)
        {
            return data.farmingDuration + data.farmingStartedTime - Bean<TimeMan>.Instance.Now;
        }

        public void OnAreaClicked()
        {
            if (areaData != null)
            {
                switch (areaData.State)
                {
                    case DataFarmRun.FarmState.FS_LOCKED:
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.state.unlock.pre.first"));
                        break;
                    case DataFarmRun.FarmState.FS_UNCONQUER:
                        // Opens the attack preparation for this area with 0 as the second
                        // argument.
                        Bean<UIMan>.Instance.NavigateShow(new GUIFarmAttackPrepare.Cmd(areaData.id, 0));
                        break;
                    case DataFarmRun.FarmState.FS_READY:
                        Bean<UIMan>.Instance.NavigateShow(new GUIFarmStart.Cmd
                        {
                            areaId = areaData.id,
                        });
                        break;
                    // Ready and Farming both open the same start window for this area.
                    case DataFarmRun.FarmState.FS_FARMING:
                        Bean<UIMan>.Instance.NavigateShow(new GUIFarmStart.Cmd {
                            areaId = areaData.id,
                        });
                        break;
                    case DataFarmRun.FarmState.FS_HARVEST:
                        // The pooled temp list is disposed at the end of the using block, so
                        // ToList passes FarmMan a new List with the same single area id.
                        using (var list = TempList<int>.Alloc())
                        {
                            list.Add(areaData.id);
                            Bean<FarmMan>.Instance.CommitGetHarvests(list.ToList());
                        }
                        break;
                    default:
                        // Unlike SetData, an unknown state on click throws.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else if(friendData != null)
            {
                // Clicks on a friend area do something only while its farm is running and FarmMan
                // reports that help is needed; otherwise they are ignored.
                if (IsFriendAreaFarming(friendData) && Bean<FarmMan>.Instance.IsFriendNeedHelp(friendId, friendData.farmAreaId))
                {
                    if (Bean<FarmMan>.Instance.GetHelpFriendCountLeft() > 0)
                    {
                        // The cached worm data for that friend area is cleared right after the
                        // request is sent, before OnHelpFriendSuccess runs.
                        Bean<FarmMan>.Instance.CommitHelpFriendWorm(friendId, friendData.farmAreaId, OnHelpFriendSuccess);
                        Bean<FarmMan>.Instance.ClearFriendAreaWormCachedData(friendId, friendData.farmAreaId);
                    }
                    else
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.shortof.helpcount"));
                }
            }
        }

        /// <summary>
        /// Runs when the help request succeeds. It raises the local help counter, then syncs the
        /// reward result between StartTrack and the tracker stop broadcast. It then plays Thanks
        /// and, if the farm main window is visible, refreshes its remaining help time.
        /// </summary>
        private void OnHelpFriendSuccess(int areaId, GCostOrBonusResult gCostOrBonusResult)
        {
            Bean<FarmMan>.Instance.FriendFarmHelpCount++;
            Bean<TrackerMan>.Instance.StartTrack();
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(gCostOrBonusResult);
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);
            OnHelped();
            var farmUI = Bean<UIMan>.Instance.GetWindow<GUIFarmMain>(WindowID.WinFarmMain);
            if (farmUI && farmUI.IsVisible)
            {
                farmUI.RefreshHelpTimeLeft();
            }
        }

        public void OnHide()
        {
            moogleModel.OnHide();
        }
    }
}
