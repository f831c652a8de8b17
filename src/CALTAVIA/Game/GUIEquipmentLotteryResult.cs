/*
 * Shows the outcome of a single or ten-item lottery draw and offers a repeat draw. Whether the
 * window is in list mode depends only on the command id, which decides whether it reads a
 * CmdResult or a CmdResultList. OnShow takes the sub-controller and tool for the lottery type,
 * then refreshes the repeat cost and the prediction, then lays out the results. For a ten-item
 * result with animation on, a chain of UI animations plays item by item, driven by lastAnimTarget,
 * animName and currentAnimOrder. OnEffectFinished ends that chain and turns the buttons back on.
 * New draw results close this window and open a fresh one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentLotteryResult : GUIWindow
    {
        /// <summary>
        /// Command for a single result. dataItem holds the one drawn item.
        /// </summary>
        public class CmdResult : CmdBase
        {
            public CompoundDataItem dataItem;
            public LotteryMan.LotteryType lotteryType;
            public CmdResult(CmdID id)
                : base(id)
            {
            }
        }

        /// <summary>
        /// Command for a multi-item result. playAnimation is cleared once the reveal has finished,
        /// so showing the same command again lays the items out directly.
        /// </summary>
        public class CmdResultList : CmdBase
        {
            public List<CompoundDataItem> dataItems;
            public LotteryMan.LotteryType lotteryType;
            public bool playAnimation { get; set; }
            public CmdResultList(CmdID id)
                : base(id)
            {
            }
        }

        /// <summary>
        /// Puts the formatted remaining time into the localized "next free draw" sentence.
        /// </summary>
        class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer
        {
            public override string Customize(
                string remainingTimeText,
                TimeSpan remaining)
            {
                return Locale.L("ui.equipment.lottery.next.free.time",
                    remainingTimeText);
            }
        }

        /// <summary>
        /// Command ids whose command is a CmdResultList. Every other id is read as a CmdResult.
        /// </summary>
        private static HashSet<int> resultList = new HashSet<int>();
        static GUIEquipmentLotteryResult()
        {
            resultList.Add((int)CmdID.CmdEquipmentLotteryResultList);
            resultList.Add((int)CmdID.CmdPetLotteryResultList);
        }

        private static bool isListResult(CmdID id)
        {
            return resultList.Contains((int)id);
        }

        /// <summary>
        /// Casts the current command to the type its id implies. If that cast or access throws, it
        /// logs the id and command and returns LotteryType.None.
        /// </summary>
        LotteryMan.LotteryType GetLotteryType()
        {
            bool isList = isListResult(GetCmdID());
            LotteryMan.LotteryType lotteryType = LotteryMan.LotteryType.None;

            try
            {
                lotteryType = (isList) ?
                    GetCmd<CmdResultList>().lotteryType :
                    GetCmd<CmdResult>().lotteryType;
            }
            catch (Exception e)
            {
                LogMan.Crash(e.StackTrace.ToString());
                LogMan.Error("cmdid is + " + GetCmdID());
                var cmd = GetCmd<CmdBase>();
                if (cmd != null)
                    LogMan.Error("cmd is + " + cmd.ToString());
                else
                    LogMan.Error("cmd is null");
            }
            return lotteryType;
        }

        protected override void OnInit()
        {
            // Button handlers and particle pools are set up once here, not on each show. Pools are
            // built in the same order as particle_prototypes, so a gfx style number is also an
            // index into that array.
            UIEventUtils.OnClick(btnOk, OnClickOk);
            UIEventUtils.OnClick(btnOnceMore, OnClickOnceMore);

            for (int i = 0; i < particle_prototypes.Length; ++i)
            {
                particlePools.Add(
                    new GameObjectPool(particle_prototypes[i]));
            }
        }


        protected override void OnShow()
        {
            // The controller and tool must be set before any Refresh call or
            // PrepareDataAndAnimation, because all of them read these fields.
            controller = Bean<LotteryMan>.Instance.GetSubController(GetLotteryType());
            tool = CommonLotteryToolInstance.Get(controller);

            scrunityBonus = controller.ConfScrunityBonus;
            forScrunityBonusDesc.SetTextEx(Locale.L("ui.equipment.lottery.for.scrunity.bonus.result"));
            forScrunityBonusIcon.Params.OnlyMain = true;
            forScrunityBonusIcon.Show(controller.ConfScrunityBonus);

            // Subscribed here and removed in OnHide, so only a visible result window reacts to a
            // new draw.
            Bean<LotteryMan>.Instance.LotteryEvent += OnEquipmentLotteryRet;
            CommonLotteryScene.Instance.PlayOnShow();
            skipAnim.SetActiveEx(false);
            RefreshOnceMoreAndCost();
            RefreshPrediction();
            PrepareDataAndAnimation();
        }

        protected override void OnHide()
        {
            // Resetting the icon click events stops the handlers added in SetIcon and
            // OnEffectFinished from piling up across shows.
            Bean<LotteryMan>.Instance.LotteryEvent -= OnEquipmentLotteryRet;
            RecycleParticleSystem();
            for (int i = 0; i < icons.Length; ++i)
            {
                icons[i].ResetClickEvent();
            }
        }
        /// <summary>
        /// The back gesture does nothing while the OK button is hidden. As a result, a ten-item
        /// reveal cannot be dismissed mid-animation.
        /// </summary>
        public override void OnClickLockBack()
        {
            if (btnOk.gameObject.activeSelf)
                OnClickOk();
        }

        /// <summary>
        /// Returns every allocated particle object to its pool and releases the pools. The
        /// per-style recycle lists are emptied to match.
        /// </summary>
        void RecycleParticleSystem()
        {
            for (int i = 0; i < particlePools.Count; ++i)
            {
                particlePools[i].DeallocAll();
                particlePools[i].Release();
            }

            var iter = gfxRecycle.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Value.Clear();
            }
        }

        void OnEquipmentLotteryRet(LotteryRetState state)
        {
            // Ignores results that are not inner commits or were not accepted.
            if (!state.innerCommit || !state.isAccept)
                return;
            if (!state.isTenth)
            {
                // Closes this window and opens a new result window under the same command id, so a
                // repeat draw replaces the current view. A single draw uses only the first
                // returned item. An empty item array logs a message and opens nothing.
                Finish();
                if (state.items.Length != 0)
                {
                    Bean<UIMan>.Instance.NavigateShow(new CmdResult(GetCmdID())
                    {
                        lotteryType = GetLotteryType(),
                        dataItem = CompoundDataItem.ToCompoundDataItem(
                                state.items[0])
                    });
                }
                else
                {
                    LogMan.Info("装备抽奖服务器发过来的数据为零");
                }
            }
            else
            {
                Finish();
                // A repeated ten-item draw always starts with playAnimation on, so the reveal
                // plays again.
                Bean<UIMan>.Instance.NavigateShow(new CmdResultList(GetCmdID())
                {
                    lotteryType = GetLotteryType(),
                    dataItems = CompoundDataItem.ToCompoundDataItems(state.items),
                    playAnimation = true
                });
            }
        }

        /// <summary>
        /// Sets what the "once more" button costs. In list mode, 10 or more tickets show a cost of
        /// 10 tickets; otherwise the currency cost shows CostTenth. For example, 9 tickets means
        /// the currency cost is shown. In single mode, any ticket shows a cost of 1 ticket;
        /// otherwise it shows CostOnce.
        /// </summary>
        void RefreshOnceMoreAndCost()
        {
            var lotteryMode = controller.GetCurrentOnceLotteryMode();
            var ticketCnt = controller.GetLotteryTicketNum();

            var panel = btnOk.transform.parent.GetComponent<UITransformStatus>();
            onceMoreCost.Params.OnlyMain = true;
            bool isListResult = GUIEquipmentLotteryResult.isListResult(GetCmdID());
            if (isListResult)
            {
                if (ticketCnt > 9)
                    onceMoreCost.Show(controller.GetLotteryTicketConf()).
                        SetCount(10);
                else
                    onceMoreCost.Show(controller.ConfCostOnce).
                        SetCount(controller.CostTenth);
            }//tenth
            else
            {

                if (panel != null)
                    panel.SetStatus("2", true);
                // The mode picks which of the free label, countdown, cost icon and sale banner are
                // visible, and sets the sale text for free and half-price draws.
                switch (lotteryMode)
                {
                    case LotteryMode.X1:
                    case LotteryMode.X1Ticket:
                        tool.RefreshCountDown(countDown);
                        freeLabel.SetActiveEx(false);
                        onceMoreCost.SetActive(true);
                        rootForSale.SetActiveEx(false);
                        break;
                    case LotteryMode.X1Free:
                        freeLabel.SetActiveEx(true);
                        countDown.SetActiveEx(false);
                        onceMoreCost.SetActive(false);
                        rootForSale.SetActiveEx(true);
                        labelForSale.SetTextEx(Locale.L("ui.common.lottery.once.free1"));
                        break;
                    case LotteryMode.X1Half:
                        tool.RefreshCountDown(countDown);
                        freeLabel.SetActiveEx(false);
                        onceMoreCost.SetActive(true);
                        rootForSale.SetActiveEx(true);
                        labelForSale.SetTextEx(Locale.L("ui.common.lottery.once.halfprice"));
                        break;
                    default:
                        break;
                }
                if (ticketCnt > 0)
                    onceMoreCost.Show(controller.GetLotteryTicketConf()).
                        SetCount(1);
                else
                    onceMoreCost.Show(controller.ConfCostOnce).
                        SetCount((long)controller.CostOnce);
            }
        }

        void OnClickOk()
        {
            // The restoreWin command passed to the lottery screen lets it bring back its own
            // windows after this one closes.
            Finish();
            // Any type other than Equipment returns to the pet lottery screen.
            var cmdID = GetLotteryType() ==
                        LotteryMan.LotteryType.Equipment ?
                        CmdID.CmdEquipmentLottery :
                        CmdID.CmdPetLottery;
            Bean<UIMan>.Instance.UpdateCmd<GUICommonLottery3D.Cmd>(cmdID, cmd =>
            {
                cmd.restoreWin = new GUICommonLottery3D.CmdRestoreUIWindows();
            });
        }

        /// <summary>
        /// The repeat draw matches the current result kind: a ten-item result triggers a ten-item
        /// draw.
        /// </summary>
        void OnClickOnceMore()
        {
            if (isListResult(GetCmdID()))
                tool.TryLotteryTenth(true, null);
            else
                tool.TryLotteryOnce(true, null);
        }
        // 预计下次免费，和获得其他东西
        void RefreshPrediction()
        {
            // The description comes from the tool and is shown straight away. OnEffectFinished
            // later sets its visibility from predictionShow.
            NextWillGetRet nextData = tool.LotteryMoreWillGetDesc();

            lottery_more_will_get.SetActiveEx(true);
            lottery_more_will_get.SetTextEx(nextData.des);
        }

        void PrepareDataAndAnimation()
        {
            bool isListResult = GUIEquipmentLotteryResult.isListResult(GetCmdID());
            // The item name for the bonus is read from config by the bonus id. Single and
            // multi-item results share it.
            string name = Config.Get<ConfItem>(scrunityBonus.bonus_id, true).Name;
            if (isListResult)//tenth
            {
                // Both buttons stay hidden until OnEffectFinished, so the player cannot act during
                // the reveal.
                btnOk.SetActiveEx(false);
                btnOnceMore.SetActiveEx(false);
                var list = GetCmd<CmdResultList>();
                if (list.playAnimation)
                {
                    // The device vibrates at most once per ten-item result, on the first item the
                    // tool flags.
                    for (int i = 0; i < list.dataItems.Count; ++i)
                    {
                        if (tool.ShouldVibrate(list.dataItems[i]))
                        {
                            Os.Vibrate();
                            break;
                        }
                    }
                    // In list mode the bonus count shown is ten times the per-draw bonus_count.
                    forScrunityBonusIcon.Show(scrunityBonus).
                        SetCount(scrunityBonus.bonus_count * 10).
                        SetName(name);
                    OnStartTenthEffectShow();
                }
                else
                {
                    ShowTenthLotteryDirectly();
                    forScrunityBonusIcon.Show(scrunityBonus).
                                        SetCount(scrunityBonus.bonus_count * 10).
                                        SetName(name);
                }
            }
            else
            {
                var data = GetCmd<CmdResult>();
                SetIcon(0, data.dataItem);
                RefreshAttr(data.dataItem);
                btnOnceMore.SetActiveEx(true);
                if (tool.ShouldVibrate(data.dataItem))
                    Os.Vibrate();
                forScrunityBonusIcon.Show(scrunityBonus).
                                        SetCount(scrunityBonus.bonus_count).
                                        SetName(name);
            }
        }

        /// <summary>
        /// Starts the ten-item reveal. It needs at least 10 icon slots and stops early otherwise.
        /// Every icon is hidden first, then each slot is filled in result order. currentAnimOrder
        /// is set back to 0 so the chain starts at the first item. The listener made here is reused
        /// for every animation in the chain.
        /// </summary>
        void OnStartTenthEffectShow()
        {
            var data = GetCmd<CmdResultList>();
            if (data == null)
                return;
            if (icons == null || 10 > icons.Length)
                return;

            for (int i = 0; i < icons.Length; ++i)
            {
                icons[i].SetActive(false);
            }

            for (int i = 0; i < data.dataItems.Count; ++i)
            {
                SetIcon(i, data.dataItems[i]);
            }

            currentAnimOrder = 0;
            nextEquipmentListener = new AnimationEventListener
            {
                onStart = evt => OnStartEquipmentAnimation(),
                onFinish = evt => OnFinishEquipmentAnimation()
            };

            SetEquipmentAnimation();
        }

        enum UIAnimTarget
        {
            None,
            FlowEffect,
            Gfx,
            NormalEquip,
            ShowUpGfx
        }
        private readonly string normalEquip = "normalEquip";
        private readonly string iconFlowEffect = "iconFlowEffect";
        private readonly string equipmentGfx = "gfx";
        private readonly string equipmentShowup = "showupgfx";
        void OnStartEquipmentAnimation()
        {
            var data = GetCmd<CmdResultList>();
            if (data == null)
                return;
        }

        void OnFinishEquipmentAnimation()
        {
            var data = GetCmd<CmdResultList>();
            if (data == null)
                return;
            // The item index moves on only after an item's last animation: iconFlowEffect for
            // special items, normalEquip for normal ones. Show-up and gfx animations stay on the
            // same item.
            if (iconFlowEffect == animName || normalEquip == animName)
            {//flow animation end
                currentAnimOrder++;
            }
            if (iconFlowEffect == animName)
            {
                lastAnimTarget = UIAnimTarget.FlowEffect;
            }
            if (equipmentGfx == animName)
            {
                lastAnimTarget = UIAnimTarget.Gfx;
            }
            if (normalEquip == animName)
            {
                lastAnimTarget = UIAnimTarget.NormalEquip;
            }
            if (equipmentShowup == animName)
            {
                lastAnimTarget = UIAnimTarget.ShowUpGfx;
            }
            // Once the index passes the last item, the chain ends and OnEffectFinished runs.
            if (data.dataItems.Count <= currentAnimOrder)// flow's end
            {//total finish
                OnEffectFinished();
            }
            else
            {
                SetEquipmentAnimation();
            }
        }

        /// <summary>
        /// Picks the next animation from the one that just finished. A special item runs showupgfx,
        /// then gfx, then iconFlowEffect. A normal item runs only normalEquip. After iconFlowEffect
        /// or normalEquip, the None, FlowEffect and NormalEquip case starts the next item.
        /// </summary>
        void SetEquipmentAnimation()
        {
            var data = GetCmd<CmdResultList>();
            if (data == null)
                return;
            // target is shared and refilled on each step, so it only ever holds the object for the
            // current animation.
            target.Clear();
            switch (lastAnimTarget)
            {
                case UIAnimTarget.None://play flow
                case UIAnimTarget.FlowEffect://play normal equip icon is shown or gfx is shown
                case UIAnimTarget.NormalEquip:
                    icons[currentAnimOrder].SetActive(true);
                    if (IsSpecial(data.dataItems[currentAnimOrder]))
                    {
                        SetGfx(currentAnimOrder, data.dataItems[currentAnimOrder], true);
                        target.Add(gfxes[currentAnimOrder]);//for show animation and then set parent down below
                        animName = equipmentShowup;
                    }
                    else
                    {
                        target.Add(icons[currentAnimOrder].gameObject);
                        animName = normalEquip;
                    }
                    break;
                case UIAnimTarget.ShowUpGfx://play upgfx is showed
                    SetGfx(currentAnimOrder, data.dataItems[currentAnimOrder]);
                    target.Add(gfxes[currentAnimOrder]);
                    animName = equipmentGfx;
                    break;
                case UIAnimTarget.Gfx://gfx with icon animation
                    icons[currentAnimOrder].SetActive(true);
                    SetGfx(currentAnimOrder, data.dataItems[currentAnimOrder], false, true);
                    target.Add(icons[currentAnimOrder].gameObject);
                    animName = iconFlowEffect;
                    break;
                default:
                    break;
            }
            PlayUIAnimationExtension(AnimationPlayCondition.Custom, animName, nextEquipmentListener, target);
        }

        /// <summary>
        /// Attaches a particle effect to a special item. withIcon uses style 0 under the icon.
        /// Otherwise the style is the quality constant plus an offset: -1 for the show-up effect
        /// and -3 for the plain effect. Purple (4) gives 3 or 1, and orange (5) gives 4 or 2. Other
        /// qualities get no effect.
        /// </summary>
        void SetGfx(int index, CompoundDataItem data,
                    bool isShowUpGfx = false, bool withIcon = false)
        {
            if (!IsSpecial(data))
                return;
            if (withIcon)
            {
                SetGfxCore(index, 0, true);
            }
            else
            {
                int number = isShowUpGfx ? -1 : -3;
                if (data.dataItem != null)
                {
                    switch (data.dataItem.Quality)
                    {
                        case common.protocol.Quality.Purple:
                            SetGfxCore(index, PURPLE_EQUIPMENT + number);
                            break;
                        case common.protocol.Quality.Orange:
                            SetGfxCore(index, ORANGE_EQUIPMENT + number);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes an object from the pool for gfxstyle and parents it to the icon or the gfx slot.
        /// Turning it off and on restarts it, and all children are turned on. The object is
        /// recorded under its style so RecycleParticleSystem can clear it. gfxstyle must fall
        /// within the pools and the recycle keys 0 to 4.
        /// </summary>
        void SetGfxCore(int gfxpos, int gfxstyle = 0, bool withIcon = false)
        {
            var newGfx = particlePools[gfxstyle].Alloc();
            if (withIcon)
            {
                newGfx.transform.SetParent(icons[gfxpos].transform, false);
            }
            else
            {
                newGfx.transform.SetParent(gfxes[gfxpos].transform, false);
            }
            newGfx.SetActive(false);
            newGfx.SetActive(true);
            for (int i = 0; i < newGfx.transform.childCount; ++i)
            {
                newGfx.transform.GetChild(i).SetActiveEx(true);
            }

            gfxRecycle[gfxstyle].Add(newGfx);
        }

        /// <summary>
        /// Used when playAnimation is off. It fills every slot and its plain effect at once, then
        /// finishes as if the reveal had ended.
        /// </summary>
        void ShowTenthLotteryDirectly()
        {
            var data = GetCmd<CmdResultList>();
            if (data == null)
                return;

            for (int i = 0; i < data.dataItems.Count; ++i)
            {
                SetIcon(i, data.dataItems[i]);
                if (IsSpecial(data.dataItems[i]))
                {
                    SetGfx(i, data.dataItems[i]);
                }
            }
            OnEffectFinished();
        }

        bool IsSpecial(CompoundDataItem item)
        {
            return tool.IsSpecial(item);
        }

        /// <summary>
        /// 最后一个动画播放结束执行
        /// </summary>
        void OnEffectFinished()
        {
            // Wires the click handlers for multi-item results only after the reveal. Each handler
            // captures its own copy of the index, so icon i opens item i rather than the final
            // loop value. Clearing playAnimation makes a later show skip the reveal.
            var data = GetCmd<CmdResultList>();
            if (data != null)
            {
                for (int i = 0; i < icons.Length; ++i)
                {
                    int index = i;
                    icons[i].OnClickIcon += () => OnClickIconShow(data.dataItems[index]);
                }

                btnOk.SetActiveEx(true);
                btnOnceMore.SetActiveEx(true);
                lottery_more_will_get.SetActiveEx(predictionShow);
                data.playAnimation = false;
            }
        }

        /// <summary>
        /// Click events are reset first, so refilling a slot never keeps an old handler. If there
        /// is no equipment item, the slot shows the bonus instead. The info dialog is off, so
        /// clicks go only through tool.OnClickIcon.
        /// </summary>
        void SetIcon(int iconIndex, CompoundDataItem data)
        {
            icons[iconIndex].ResetClickEvent();
            if (data.dataItem != null)
                icons[iconIndex].Show(data.dataItem).
                    SetName(data.dataItem.NameWithColor).
                    SetCount(data.dataItem.count);
            else
            {
                icons[iconIndex].ShowEx(data.bounus);
            }
            icons[iconIndex].Params.HasInfoDialog = false;

            // Only single results get a click handler here. Multi-item ones get theirs in
            // OnEffectFinished.
            if (!isListResult(GetCmdID()))
            {
                icons[iconIndex].OnClickIcon +=
                () => OnClickIconShow(data);
            }
        }

        void OnClickIconShow(CompoundDataItem data)
        {
            tool.OnClickIcon(data);
        }

        void RefreshAttr(CompoundDataItem data)
        {
            if (customRes != null)
                customRes.RefreshAttr(data);
        }

        /// <summary>
        /// icons and gfxes are matched by result slot, with the item at index i using icons[i] and
        /// gfxes[i].
        /// </summary>
        public UIUnifiedIcon[] icons;
        public GameObject[] gfxes;
        public GameObject[] particle_prototypes;

        private List<GameObjectPool> particlePools = new List<GameObjectPool>();
        /// <summary>
        /// Keyed by gfx style, covering the five styles SetGfxCore can produce.
        /// </summary>
        private readonly Dictionary<int, List<GameObject>> gfxRecycle = new Dictionary<int, List<GameObject>>
        {
            {0,new List<GameObject>()},
            {1,new List<GameObject>()},
            {2,new List<GameObject>()},
            {3,new List<GameObject>()},
            {4,new List<GameObject>()}
        };

        private AnimationEventListener nextEquipmentListener;
        private List<GameObject> target = new List<GameObject>();
        private int nextCount = 0;
        private int nextlib = 0;

        public UITransformStatus descStatus;
        public UILabel equipmentName;
        public UILabel baseAttriDesc;
        public GUIEquipmentInfoDetailSuit suitInfo;
        public Transform rootForSale;//限时抢购的父类
        public UILabel labelForSale;
        public GUICountdownLabel countDown;
        public UILabel freeLabel;

        public Collider btnOk;
        public Collider btnOnceMore;
        public UIUnifiedIcon onceMoreCost;
        private int currentAnimOrder;
        public UILabel lottery_more_will_get;//预计下次免费
        private bool predictionShow = false;
        public UIToggle skipAnim;
        public UITransformStatus displayStatus;
        public UILabel forScrunityBonusDesc;
        public UIUnifiedIcon forScrunityBonusIcon;
        public CustomBaseLotteryResult customRes;
        private ConfBonus scrunityBonus;
        private SubLotteryController controller;
        private CommonLotteryToolInstance tool;
        private const int PURPLE_EQUIPMENT = 4;
        private const int ORANGE_EQUIPMENT = 5;

        private UIAnimTarget lastAnimTarget = UIAnimTarget.None;
        private string animName = null;

    }
}
