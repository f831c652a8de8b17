/*
 * Shows the outcome of a gem lottery: a single draw (CmdResult), a ten-draw list (CmdResultList)
 * or an award (CmdAward), chosen by the window's command ID. OnShow loads the purchase prediction,
 * may reorder the ten results, sets up the once-more button and cost, then fills the panel
 * directly or starts a chained per-gem animation. In that chain SetGemAnimation picks the next
 * step from lastAnimTarget, and OnFinishGemAnimation or OnTweenFinished advances it until
 * OnEffectFinished enables the buttons. LotteryEvent is subscribed from OnShow to OnHide, so a new
 * draw committed here replaces this window with a fresh result window.
 */
namespace CALTAVIA.Game {

using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class GUIGemLotteryResult : GUIWindow {
	/// <summary>
	/// Gems whose Quality is at least this value take the scale-tween path in SetGemAnimation.
	/// Lower qualities get the single normalgem animation.
	/// </summary>
	private readonly int SPECIALGEM_THRESHOLD = 4;
	/// <summary>
	/// These four strings are animation names passed to PlayUIAnimationExtension.
	/// OnFinishGemAnimation compares animName against them to decide which step just ended.
	/// </summary>
	private readonly string normalgem = "normalgem";
	private readonly string gemgfx = "gfx";
	private readonly string gemname = "name";
	private readonly string gemshowup = "showupgfx";
	/// <summary>
	/// Keys 0–4 are the particle style indexes SetGfx can produce: 0, 1 to 4 from
	/// PURPLE_GEM/ORANGE_GEM plus delta. SetGfxCore indexes this dictionary directly, so any other
	/// style would throw.
	/// </summary>
	private readonly Dictionary<int, List<GameObject>> gfx_recycle = new Dictionary<int, List<GameObject>> {
		{ 0, new List<GameObject>() },
		{ 1, new List<GameObject>() },
		{ 2, new List<GameObject>() },
		{ 3, new List<GameObject>() },
		{ 4, new List<GameObject>() },
	};
	/// <summary>
	/// One pool per entry of particle_prototypes, built in OnInit, so a pool's index is the
	/// particle style index.
	/// </summary>
	private List<GameObjectPool> particle_pools = new List<GameObjectPool>();
	/// <summary>
	/// Reused for every animation step and cleared at the start of SetGemAnimation.
	/// </summary>
	private List<GameObject> target = new List<GameObject>();
	private string animName = "showupgfx";

	public class CmdResultList : CALTAVIA.Unity.CmdBase {
		/// <summary>
		/// Set to true by OnGemLotteryRet and cleared by OnEffectFinished, so showing the same
		/// command again skips straight to the final layout.
		/// </summary>
		public bool playAnimation { get; set; }
		public DataItem[] gems;
		public ConfBonus bonus;
		public int gfxIndex;
		public CmdResultList() : base(CmdID.CmdGemLotteryResultList) {
		}
	}

	public class CmdResult : CALTAVIA.Unity.CmdBase {
		public DataItem gem;
		public ConfBonus bonus;
		public CmdResult() : base(CmdID.CmdGemLotteryResult) {
		}
	}

	public class CmdAward : CALTAVIA.Unity.CmdBase {
		public DataItemGem gem;
		public CmdAward() : base(CmdID.CmdGemAwardResult) {
		}
	}

	/// <summary>
	/// Records which animation step finished last. None means the chain is starting at the first
	/// gem.
	/// </summary>
	private enum UIAnimTarget {
		None,
		Icon,
		Gfx,
		Name,
		NormalGem,
		ShowUpGfx,
	}
	private UIAnimTarget lastAnimTarget = UIAnimTarget.None;

	public UIUnifiedIcon[]  icons;					// 给10连抽动画使用的icon广告位
	public GameObject[]		gfxes;					// 给10连抽动画使用的gfx广告位
	public GameObject[]		gemnames;				// 给10连抽动画使用的名字广告位
	public GameObject[]		particle_prototypes;	// 粒子系统原型

	public float				tweenAnimLifeTime;
	public float				tweenscale;
	public GameObject			directGfx;				// 直接显示的粒子系统原型

	// 10连抽新加的禁言提示
	public CALTAVIA.Unity.UIEmoticonLabel anti_crab_notify;

	// 2015.05.28 紫、金宝石界面改造
	public UITransformStatus	gemStatus;				// 宝石属性/(套装子属性)面板
	public GUIGemBaseAttribute	gemInfo;				// 宝石基础属性部分
	public GUIGemInfoDetailSuit	gemSuite;				// 宝石套装属性部分

	// 2015.06.18 宝石限时抢购属性
	public Transform	rootForSale;
	public UILabel		labelForSale;

	// 2015.06.24 宝石一连抽倒计时
	public GUICountdownLabel	countDown;
	public UILabel				freeLabel;

	// 2015.08.03 宝石OK和再抽一次按钮显示BUG
	public Collider btnOk;
	public Collider btnOnceMore;
	public UIUnifiedIcon onceMoreCost;

	// 2016.11.17 宝石抽取获得预测
	public UILabel lottery_more_will_get;

	public UIToggle skipAnim;

	private const int PURPLE_GEM = 4;
	private const int ORANGE_GEM = 5;

	/// <summary>
	/// Indexes cmdList.gems, icons, gfxes and gemnames in step. It only grows when a gem's final
	/// step ends.
	/// </summary>
	private int currentAnimOrder = 0;
	private CALTAVIA.Unity.AnimationEventListener nextGemListener;
	private bool isTweening = false;
	private TweenScale tweenScale = null;
	private Vector3 tweenTargetScale;
	/// <summary>
	/// Replaced in SetTweenEffect before each tween, so the per-frame decrement in _OnLateUpdate
	/// never carries over between gems.
	/// </summary>
	private float tweenLifeTime = float.MaxValue;

	/// <summary>
	/// Filled by RefreshPrediction. The three next* values gate and parameterise SortTenthLottery
	/// in OnShow and OnGemLotteryRet.
	/// </summary>
	private bool predictionShow = false;
	private int nextCount = 0;
	private int nextQuality = 0;
	private int nextlib = 0;

	private SubLotteryController controller;

    /// <summary>
    /// Runs before any show. It fetches the gem sub-controller that later cost, countdown and
    /// commit calls rely on, and builds the particle pools.
    /// </summary>
    protected override void OnInit() {
		controller = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Gem);

		for (int i = 0; i < particle_prototypes.Length; i++) {
			particle_pools.Add(new GameObjectPool(particle_prototypes[i]));
		}

		anti_crab_notify.InitSymbolList(Bean<CALTAVIA.Unity.EmoticonSymbolMan>.Instance.TotalChatSymbolList);

		btnOk.OnClick(OnClickOk);
		btnOnceMore.OnClick(OnClickOnceMore);
    }

	protected override void OnShow() {
		CmdID cmdId = GetCmdID();
		directGfx.SetActiveEx(false);
		skipAnim.SetActiveEx(false);

		onceMoreCost.Params.SetOnlyMain(true);

		// Removed again in OnHide, so draw results are handled only while this window is visible.
		Bean<LotteryMan>.Instance.LotteryEvent += OnGemLotteryRet;

		// Must run before the sort below, because it sets nextCount, nextQuality and nextlib.
		RefreshPrediction();

		var cmdList = GetCmd<CmdResultList>();
		if(cmdList != null) {
			// The list is reordered only when the prediction gives a count of 1–10 and a positive
			// quality.
			if(nextCount > 0 && nextCount <= 10 && nextQuality > 0) {
				GemLotteryController.SortTenthLottery(cmdList.gems, nextlib, nextCount);
			}
		}

		RefreshOnceMoreAndCost(cmdId);
		PrepareDataAndAnimation(cmdId);

		// Waits 0.1 seconds before offering the tutorial event.
		Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => {
			Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelGemLotteryResultShow");		// 入口1:奖励展示界面
		});
	}

	protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
	{
		// Opening by pop-stack plays no window animation. Every other mode uses the base
		// behaviour.
		if(anim == UIViewAnimation.ShowPopStack) {
			return null;
		}

		return base.PlayAnimation(anim, startPos);
	}

    protected override void OnHide()
	{
		Bean<LotteryMan>.Instance.LotteryEvent -= OnGemLotteryRet;

		// Hides every icon slot by disabling its parent, so the next show starts from empty slots.
		for(int i = 0; i < icons.Length; i++) {
			icons[i].transform.parent.SetActiveEx(false);
		}

		RecycleParticleSystem();

		if(icons != null) {
			for(int i = 0; i < icons.Length; ++i) {
				icons[i].ResetClickEvent();
			}
		}
	}

	/// <summary>
	/// Drives the scale tween requested by SetTweenEffect. The tween starts on the first late
	/// update after the request, while tweenScale is still null. Its finish callback resumes the
	/// gem chain through OnTweenFinished.
	/// </summary>
	protected override void _OnLateUpdate()
	{
		if(isTweening)
		{
			if(null == tweenScale)
			{
				tweenScale = TweenScale.Begin(icons[currentAnimOrder].gameObject, tweenLifeTime, tweenTargetScale);
				tweenScale.AddOnFinished(OnTweenFinished);
			}
			else
			{
				tweenLifeTime -= Time.deltaTime;
			}
		}

		base._OnLateUpdate();
	}

	/// <summary>
	/// In the ten-draw flow the OK button stays hidden until OnEffectFinished, so back does nothing
	/// while the animation runs.
	/// </summary>
	public override void OnClickLockBack() {
		if(btnOk.gameObject.activeSelf) OnClickOk();
	}

	public override GameObject GetButton(string buttonAlias, int param) {
		if(buttonAlias == "ClickAnyWhere") {
			return gameObject;
		}
		return null;
	}
	
	public override void DoTutorialStep(string buttonAlias, int param) {
		if(buttonAlias == "ClickAnyWhere") {
			OnClickOk();
		}
	}

	private void OnClickOk()
	{
		Finish();
		// After closing, it updates the CmdGemLottery window's command with a restore request.
		Bean<UIMan>.Instance.UpdateCmd<GUICommonLottery3D.Cmd>(CmdID.CmdGemLottery, cmd => cmd.restoreWin = new GUICommonLottery3D.CmdRestoreUIWindows());
	}

	private void ResetGfx() {
		for(int i = 0; i < gfxes.Length; ++i) {
			gfxes[i].SetActive(false);
		}
	}

	private void RefreshAttr(DataItemGem gem)
	{
		if (gemStatus != null) {
			// A suit_id of 0 selects the "low" layout without the suite panel. Any other value
			// selects "high" and refreshes the suite part.
			if (gem.GemConf.suit_id == 0) {
				gemStatus.SetStatus("low");
			} else {
				gemStatus.SetStatus("high");
				gemSuite.Refresh(gem);
			}
			gemInfo.SetValues(gem);
		}
	}

	/// <summary>
	/// Clears earlier click handlers first, so calling this repeatedly on one slot never stacks
	/// handlers. List results get no handler here; OnEffectFinished adds them once the sequence
	/// ends.
	/// </summary>
	private void SetIcon(int iconIndex, DataItem gem)
	{
		icons[iconIndex].ResetClickEvent();

		icons[iconIndex].Params.OnlyMain = true;
		icons[iconIndex].Params.HasInfoDialog = false;

		icons[iconIndex].transform.parent.SetActiveEx(true);
		icons[iconIndex].Show(gem).SetName(gem.NameWithColor);

        switch (GetCmdID())
        {
            case CmdID.CmdGemLotteryResultList:
                break;

            default:
                {
                    icons[iconIndex].OnClickIcon += () => GemTool.OpenGemInfoFromBag(gem.uuid);
                }
                break;
        }
	}

	private void SetGfx(int index, DataItem gem, bool isShowUpGfx = false)
	{
		// Worked styles: quality 4 gives 4-1=3 for show-up and 4-3=1 otherwise; quality 5 gives 4
		// and 2. Other qualities get style 0 only for show-up, and no effect otherwise.
		int delta = isShowUpGfx ? -1 : -3;
		switch(gem.Quality) {
			case 4:
				SetGfxCore(index, PURPLE_GEM + delta);
			break;
			case 5:
				SetGfxCore(index, ORANGE_GEM + delta);
			break;
			default:
				if(isShowUpGfx) {
					SetGfxCore(index, 0);
				}
			break;
		}
	}
	
	private void SetGfxCore(int gfxpos, int gfxstyle = 0)
	{
		// Takes an instance from the style's pool and parents it under the slot without keeping
		// its world position.
		var tmp = particle_pools[gfxstyle].Alloc();
		tmp.transform.SetParent(gfxes[gfxpos].transform, false);

		// The off-then-on toggle makes a reused pooled instance go through enabling again, and
		// every child is then forced active.
		tmp.SetActive(false);
		tmp.SetActive(true);
		
		for(int i = 0; i < tmp.transform.childCount; ++i) {
			tmp.transform.GetChild(i).SetActiveEx(true);
		}
		
		// Tracks the instance under its style so the recycle step can clear the list.
		gfx_recycle[gfxstyle].Add(tmp);
	}
	
	/// <summary>
	/// Called from OnHide. Every pool deallocates and releases its instances, then the per-style
	/// tracking lists are emptied.
	/// </summary>
	private void RecycleParticleSystem()
	{
		for(int i = 0; i < particle_pools.Count; ++i) {
			particle_pools[i].DeallocAll();
			particle_pools[i].Release();
		}
		
		var it = gfx_recycle.GetEnumerator();
		while(it.MoveNext()) {
			it.Current.Value.Clear();
		}
	}

	/// <summary>
	/// One step of the ten-draw sequence. For quality below 4: show-up gfx, then icon plus name,
	/// then the next gem. For quality 4 or higher: show-up gfx, then icon tween with the name
	/// hidden, then gfx, then name, then the next gem.
	/// </summary>
	private void SetGemAnimation()
	{
		var cmdList = GetCmd<CmdResultList>();
		if(cmdList == null) {
			return;
		}

		target.Clear();

		int quality = cmdList.gems[currentAnimOrder].Quality;
		switch(lastAnimTarget) {
			case UIAnimTarget.None:
			case UIAnimTarget.Name:
			case UIAnimTarget.NormalGem:
				SetGfx(currentAnimOrder, cmdList.gems[currentAnimOrder], true);
				target.Add(gfxes[currentAnimOrder]);
				animName = gemshowup;
			break;
			case UIAnimTarget.ShowUpGfx:
				// For example, quality 3 takes this branch, while quality 4 or 5 takes the tween
				// branch.
				if(SPECIALGEM_THRESHOLD > quality) {
					SetIcon(currentAnimOrder, cmdList.gems[currentAnimOrder]);
					target.Add(icons[currentAnimOrder].gameObject);
					target.Add(gemnames[currentAnimOrder]);
					animName = normalgem;
				} else {
					// show tweens
					// quality可能为白宝石
					SetIcon(currentAnimOrder, cmdList.gems[currentAnimOrder]);
					gemnames[currentAnimOrder].SetActive(false);
					// Returns without playing a UI animation. The tween's finish callback sets
					// lastAnimTarget to Icon and calls back into this method.
					SetTweenEffect(Vector3.one);
					return;
				}
			break;
			case UIAnimTarget.Gfx:
				target.Add(gemnames[currentAnimOrder]);
				gemnames[currentAnimOrder].SetActive(true);
				animName = gemname;
			break;
			case UIAnimTarget.Icon:
				SetGfx(currentAnimOrder, cmdList.gems[currentAnimOrder]);
				target.Add(gfxes[currentAnimOrder]);
				animName = gemgfx;
			break;
		}
		// Every non-tween step plays through the shared nextGemListener, whose finish handler
		// advances the state.
		PlayUIAnimationExtension(AnimationPlayCondition.Custom, animName, nextGemListener, target);
	}

	private void OnStartTenthEffectShow()
	{
		var cmdList = GetCmd<CmdResultList>();
		if(cmdList == null) return;

		// Needs at least 10 icon slots and exactly one gem per slot. Otherwise no animation starts
		// and the buttons stay hidden.
		if(icons == null || 10 > icons.Length) return;
		if(cmdList.gems == null || cmdList.gems.Length != icons.Length) {
			LogMan.Error("宝石10连抽结果错误！");
			return;
		}

		currentAnimOrder = 0;
		lastAnimTarget = UIAnimTarget.None;

		// This one listener serves every step. Only its finish handler drives progress.
		nextGemListener = new AnimationEventListener {
			onStart = evt => OnStartGemAnimation(),
			onFinish = evt => OnFinishGemAnimation()
		};

		SetGemAnimation();
	}

	private void OnStartGemAnimation()
	{
		var cmdList = GetCmd<CmdResultList>();
		if(cmdList == null) {
			return;
		}
	}

	private void OnFinishGemAnimation()
	{
		// Guard against running past the slots. It ends the effect instead of indexing out of
		// range.
		if(icons.Length <= currentAnimOrder) {
			LogMan.Log("animation order has been disorderd. order: {0}, icons.Length: {1}", currentAnimOrder, icons.Length);
			OnEffectFinished();
			return;
		}

		// force shrink icons
		icons[currentAnimOrder].SetActive(false);
		icons[currentAnimOrder].SetActive(true);

		var cmdList = GetCmd<CmdResultList>();
		if(cmdList == null) {
			return;
		}
		
		// The order advances only after "name" or "normalgem", which are the last steps for high-
		// and low-quality gems.
		if(gemname == animName || normalgem == animName) {
			currentAnimOrder++;
		}
		if(gemname == animName) {
			lastAnimTarget = UIAnimTarget.Name;
		}
		if(gemgfx == animName) {
			lastAnimTarget = UIAnimTarget.Gfx;
		}
		if(normalgem == animName) {
			lastAnimTarget = UIAnimTarget.NormalGem;
		}
		if(gemshowup == animName) {
			lastAnimTarget = UIAnimTarget.ShowUpGfx;
		}

		// Once the last gem's final step ends, the buttons and click handlers are enabled.
		if(cmdList.gems.Length <= currentAnimOrder) {
			OnEffectFinished();
			return;
		} else {
			SetGemAnimation();
		}
	}

	private void SetTweenEffect(Vector3 scale)
	{
		isTweening = true;
		tweenScale = null;
		tweenTargetScale = scale;
		// Falls back to 0.7 seconds when the configured lifetime is not positive. The icon starts
		// at tweenscale in x and y and grows to the target scale.
		tweenLifeTime = tweenAnimLifeTime > 0 ? tweenAnimLifeTime : 0.7f;
		icons[currentAnimOrder].transform.localScale = new Vector3(tweenscale, tweenscale, 1f);
	}

	private void OnTweenFinished()
	{
		isTweening = false;
		lastAnimTarget = UIAnimTarget.Icon;
		SetGemAnimation();
	}

	/// <summary>
	/// Gives each result icon a click handler that opens that gem's info. The idx copy makes each
	/// closure capture its own index. It then reveals the buttons and shows the prediction label if
	/// RefreshPrediction enabled it.
	/// </summary>
	private void OnEffectFinished()
	{
		var cmd = GetCmd<CmdResultList>();
		if(cmd != null) {
			for(int i = 0; i < cmd.gems.Length; i++) {
				int idx = i;
				icons[i].Params.HasInfoDialog = false;
				icons[i].OnClickIcon += () => GemTool.OpenGemInfoFromBag(cmd.gems[idx].uuid);
			}
			btnOk.SetActiveEx(true);
			btnOnceMore.SetActiveEx(true);
			lottery_more_will_get.SetActiveEx(predictionShow);
			cmd.playAnimation = false;
		}
	}

	/// <summary>
	/// Skips the sequence: every slot gets its icon and non-show-up gfx at once, then the effect is
	/// finished.
	/// </summary>
	private void ShowTenthLotteryDirectly()
	{
		for(int i = 0; i < icons.Length; i++) {
			icons[i].transform.parent.SetActiveEx(true);
		}

		var cmd = GetCmd<CmdResultList>();
		if(cmd != null) {
			for(int j = 0; j < cmd.gems.Length; ++j) {
				SetIcon(j, cmd.gems[j]);
				SetGfx(j, cmd.gems[j]);
			}
			OnEffectFinished();
		}
	}

	private void RefreshCountDown()
	{
		countDown.SetActiveEx(true);
		// A customizer is created only when the current one is not already of this type, so
		// repeated refreshes reuse it.
		var customizer = countDown.Customizer as LabelCountdownTextCustomizer;
		if(customizer == null) {
			countDown.Customizer = new LabelCountdownTextCustomizer();
		}
		countDown.Begin(controller.GetFreeCountdown());
	}

	private class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer
	{
		public override string Customize(string remainingTimeText, TimeSpan remaining)
		{
			return Locale.L("ui.gem.lottery.next.free.time", remainingTimeText);
		}
	};

	/// <summary>
	/// Ten-draw: with 10 or more tickets it commits without a cost check. Single draw: only X1 and
	/// X1Half run the cost check; other modes, such as free or ticket, commit directly.
	/// </summary>
	private void OnClickOnceMore()
	{
		ConfCost cost;
		switch(GetCmdID()) {
			case CmdID.CmdGemLotteryResultList:
			cost = new ConfCost { cost_count = controller.CostTenth, cost_type = Config.gemlotteryconst.tenth.cost_type, cost_id = 0 };
			var ticketNum = controller.GetLotteryTicketNum();
			if(10 > ticketNum) {
				if(!Config.currencyconst.showIgnoreBuySummonCoinToggle) {
					if(!CostOrConditionCheckTool.CheckCostAndCondition(cost, DoTenthCommit)) return;
				} else {
					// When the summon-coin toggle is enabled in config, the player has chosen to
					// ignore buying, and the cost is summon coins, the shortfall is bought and the
					// draw is committed in one flow.
					if (Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery && cost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
					{
						IgnoreBuySummonCoinAndDoSummon(cost, DoTenthCommit);
						return;
					}

					if(!CostOrConditionCheckTool.CheckCostAndCondition(cost, DoTenthCommit, Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery, controller.applyIgnoreSummonCoinBuy)) return;
				}
			}
			DoTenthCommit();
			return;

			case CmdID.CmdGemLotteryResult:
			cost = new ConfCost { cost_count = controller.CostOnce, cost_type = Config.gemlotteryconst.once.cost_type, cost_id = 0 };
			switch(controller.GetCurrentOnceLotteryMode()) {
				case LotteryMode.X1Half:
				case LotteryMode.X1:
				if(!Config.currencyconst.showIgnoreBuySummonCoinToggle) {
					if(!CostOrConditionCheckTool.CheckCostAndCondition(cost, DoOnceCommit)) return;
				} else {
					if (Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery && cost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
					{
						IgnoreBuySummonCoinAndDoSummon(cost, DoOnceCommit);
						return;
					}

					if(!CostOrConditionCheckTool.CheckCostAndCondition(cost, DoOnceCommit, Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery, controller.applyIgnoreSummonCoinBuy)) return;
				}
				break;
			}
			DoOnceCommit();
			return;
		}
	}

	private void OnGemLotteryRet(LotteryRetState state)
	{
		// Reacts only to accepted results of commits made through this window's commit calls,
		// which pass true.
		if(!state.innerCommit) return;
		if(!state.isAccept) return;

		if(!state.isTenth) {
			Finish();
			
			Bean<UIMan>.Instance.NavigateShow(new CmdResult { gem = state.items[0], bonus = state.bonus });
		} else {
			// Applies the same prediction-based reorder as OnShow, using the values loaded for the
			// current show.
			if(nextCount > 0 && nextCount <= 10 && nextQuality > 0) {
				GemLotteryController.SortTenthLottery(state.items, nextlib, nextCount);
			}
			Finish();
			
			Bean<UIMan>.Instance.NavigateShow(new CmdResultList {
				gems = state.items,
				bonus = state.bonus,
				playAnimation = true
			} );
		}
	}

	private void RefreshPrediction() {
		var cmdId = GetCmdID();

		string predictionText;

		var helper = new LotteryMoreWillGetHelper();

		// Also sets the three next* fields as out parameters.
		predictionShow = helper.GetGemLotteryMoreWillGetDesc(out predictionText, out nextCount, out nextQuality, out nextlib);

		lottery_more_will_get.SetActiveEx(false);

		// The label starts visible only for single results. For ten-draws, OnEffectFinished
		// reveals it afterwards.
		if(CmdID.CmdGemLotteryResult == cmdId)
			lottery_more_will_get.SetActiveEx(true);

		lottery_more_will_get.SetTextEx(predictionText);
	}

	private void RefreshOnceMoreAndCost(CmdID id)
	{
		var mode = controller.GetCurrentOnceLotteryMode();
		var ticketNum = controller.GetLotteryTicketNum();

		UITransformStatus status = btnOk.transform.parent.GetComponent<UITransformStatus>();

		switch(id) {
			case CmdID.CmdGemLotteryResultList:
			// For example, 10 tickets shows the ticket icon with count 10, while 9 shows the
			// configured tenth cost.
			if(9 < ticketNum)
				onceMoreCost.Show(controller.GetLotteryTicketConf()).SetCount(10);
			else
				onceMoreCost.Show(Config.gemlotteryconst.tenth).SetCount(controller.CostTenth);				// 目前只能用钻石购买
			break;
			
			case CmdID.CmdGemLotteryResult:
			if(status != null) {
				status.SetStatus("2");
			}
			switch(mode) {
				case LotteryMode.X1:
				case LotteryMode.X1Ticket:
					RefreshCountDown();
					onceMoreCost.SetActiveEx(true);
					freeLabel.SetActiveEx(false);
					rootForSale.SetActiveEx(false);
				break;
				case LotteryMode.X1Free:
					onceMoreCost.SetActiveEx(false);
					freeLabel.SetActiveEx(true);
					rootForSale.SetActiveEx(true);
					countDown.SetActiveEx(false);
					labelForSale.SetTextEx(Locale.L("ui.gem.lottery.once.free1"));
				break;
				case LotteryMode.X1Half:
					RefreshCountDown();
					onceMoreCost.SetActiveEx(true);
					rootForSale.SetActiveEx(true);
					freeLabel.SetActiveEx(false);
					labelForSale.SetTextEx(Locale.L("ui.gem.lottery.once.halfprice"));
				break;
			}
			
			// Any ticket on hand shows a cost of one ticket instead of the configured single cost.
			if(0 < ticketNum)
				onceMoreCost.Show(controller.GetLotteryTicketConf()).SetCount(1);
			else
				onceMoreCost.Show(Config.gemlotteryconst.once).SetCount(controller.CostOnce);
			break;
			
			// Award and other commands hide the once-more controls, countdown, prediction and sale
			// marker.
			default:
			if(status != null) {
				status.SetStatus("1");
			}
			onceMoreCost.SetActiveEx(false);
			btnOnceMore.SetActiveEx(false);
			countDown.SetActiveEx(false);
			lottery_more_will_get.SetActiveEx(false);
			rootForSale.SetActiveEx(false);
			break;
		}
	}

	private void PrepareDataAndAnimation(CmdID id)
	{
		switch(id) {
			case CmdID.CmdGemLotteryResult:
			{
				var cmd = GetCmd<CmdResult>();
				if(cmd != null) {

					// Finds the lottery config entry whose gem_id matches the drawn gem, so it can
					// decide whether to vibrate.
					var gemConf = Config.ReadFullDict<ConfGemLottery>().GetElem(o => {
						var conf = o as ConfGemLottery;
						return conf != null && conf.gem_id == cmd.gem.Conf.id;
					}) as ConfGemLottery;
					if (gemConf != null && gemConf.vibrate_in_lottery) {
						Os.Vibrate();
					}
					if(icons != null && icons.Length > 0) {
						SetIcon(0, cmd.gem);
					}

					if (cmd.bonus == null)
						anti_crab_notify.SetActiveEx(false);
					else
					{
						anti_crab_notify.SetActiveEx(true);
						anti_crab_notify.SetTextEx(Locale.L("ui.gem.anti.crab.notify.detail", ItemMan.BonusToString(cmd.bonus.bonus_type, cmd.bonus.bonus_count, cmd.bonus.bonus_id)));
					}

					RefreshAttr(cmd.gem as DataItemGem);

					btnOnceMore.SetActiveEx(true);
				}
			}
			break;

			case CmdID.CmdGemLotteryResultList:
			{
				btnOk.SetActiveEx(false);
				btnOnceMore.SetActiveEx(false);

				var cmd = GetCmd<CmdResultList>();
				// Vibrates at most once per ten-draw: the loop breaks at the first gem whose
				// config asks for it.
				if(cmd.playAnimation && !Bean<GemLotteryMan>.Instance.skipAllAnimation) {
					for(var i = 0; i < cmd.gems.Length; ++i) {
						var gemConf = Config.ReadFullDict<ConfGemLottery>().GetElem(o => {
							var conf = o as ConfGemLottery;
							return conf != null && conf.gem_id == cmd.gems[i].Conf.id;
						}) as ConfGemLottery;
						if (gemConf != null && gemConf.vibrate_in_lottery) {
							Os.Vibrate();
							break;
						}
					}
					OnStartTenthEffectShow();
				} else {
					ShowTenthLotteryDirectly();
				}

				if (cmd.bonus == null)
					anti_crab_notify.SetActiveEx(false);
				else
				{
					anti_crab_notify.SetActiveEx(true);
					anti_crab_notify.SetTextEx(Locale.L("ui.gem.anti.crab.notify.detail", ItemMan.BonusToString(cmd.bonus.bonus_type, cmd.bonus.bonus_count, cmd.bonus.bonus_id)));
				}
			}
			break;
			
			default:
			{
				anti_crab_notify.SetActiveEx(false);

				var cmd = GetCmd<CmdAward>();
				btnOnceMore.SetActiveEx(false);
				if(cmd != null) {
					if(icons != null && icons.Length > 0) {
						SetIcon(0, cmd.gem);
					}
					
					RefreshAttr(cmd.gem);
				}
			}
			break;
		}
	}

	private void DoOnceCommit() {
		// A draw is committed only when the bag check reports the package is not full. The
		// NetworkTask overloads let these serve as task callbacks.
		if(!ItemTool.CheckGemPackageIsFull(true, new CmdID[] { CmdID.CmdGemLotteryGroup }, 15)) {
			controller.CommitLotteryOnce(true);
		}
	}
	private void DoOnceCommit(NetworkTask t) {
		if(!ItemTool.CheckGemPackageIsFull(true, new CmdID[] { CmdID.CmdGemLotteryGroup }, 15)) {
			controller.CommitLotteryOnce(true);
		}
	}
	private void DoTenthCommit() {
		if(!ItemTool.CheckGemPackageIsFull(true, new CmdID[] { CmdID.CmdGemLotteryGroup }, 25)) {
			controller.CommitLotteryTenth(true);
		}
	}
	private void DoTenthCommit(NetworkTask t) {
		if(!ItemTool.CheckGemPackageIsFull(true, new CmdID[] { CmdID.CmdGemLotteryGroup }, 25)) {
			controller.CommitLotteryTenth(true);
		}
	}

	private void IgnoreBuySummonCoinAndDoSummon(ConfCost cost, Action<NetworkTask> onFinish)
	{
		// Example: a cost of 100 with 30 coins held buys 70. If enough coins are already held, it
		// calls onFinish with null and commits directly.
		long buyCount = cost.cost_count - Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN);
		if(buyCount <= 0) {
			onFinish(null);
			return;
		}

		ConfShopHideItems confSitem = Config.Get<ConfShopHideItems>(Config.currencyconst.summon_coin_hide_shop_id);
		var confs = ShopMan.GetShopItemReallllllCosts(confSitem.id, 1);

		// Returns if the purchase cost check fails.
		if(!CostOrConditionCheckTool.CheckCostAndCondition(confs.ToArray(), true, Convert.ToInt32(buyCount))) return;

		var task=Bean<ShopMan>.Instance.BuyShopItemWithoutCommitAndForbidTrackerDisplay((int)confSitem.type, confSitem.id, Convert.ToInt32(buyCount));
		// The commit callback runs when the purchase task finishes. The task is then sent with
		// SyncCommit.
		task.OnFinish(onFinish);
		Bean<NetworkMan>.Instance.SyncCommit(task);
	}
}

}
