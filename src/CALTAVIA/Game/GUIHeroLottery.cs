/*
 * Holds the models and helpers behind the lottery screens and the trial level-select scene.
 * LotteryMoreWillGetHelper reads probability config tables and the player's draw counts to find
 * how many more draws reach the next interval reward, then builds the localized hint text;
 * HeroLotteryModel keeps one helper per currency mode. DialogConsumeCost builds and shows a cost
 * confirmation dialog and releases its handlers when the window hides. LevelAnimationNode and its
 * subclasses are timed steps that run enter, tick until their time runs out, then exit.
 * HeroTrialLevelCheckPoint manages one checkpoint's cloned model, animator poses, demo characters,
 * effects and camera move.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LANRAREL;
using Client;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;
#region 抽卡数据model
namespace CALTAVIA.Game
{
    /// <summary>
    /// currency_model picks which of the two prebuilt helpers GetHelper returns; the other public
    /// fields are state the screen reads and writes.
    /// </summary>
    public class HeroLotteryModel
    {
        public LotteryCurrencyMode currency_model;
        public readonly Counter autoScrollTimer = new Counter(2.5f);
        private Dictionary<LotteryCurrencyMode, LotteryMoreWillGetHelper> helperDict;
        public ListProvider dataProvider;
        public GUIHeroModel[] heroModels;
        public AnimationBase pageLeftRightAnim;
        public AnimationBase autoScrollAnim;
        public float lastShownHeroProgress;

        /// <summary>
        /// Creates one helper per supported currency mode up front, so GetHelper reuses them
        /// instead of building one per call.
        /// </summary>
        public HeroLotteryModel():base()
        {
            helperDict = new Dictionary<LotteryCurrencyMode, LotteryMoreWillGetHelper>();
            helperDict.Add(LotteryCurrencyMode.CASH_LOTTERY, new LotteryMoreWillGetHelper(LotteryCurrencyMode.CASH_LOTTERY));
            helperDict.Add(LotteryCurrencyMode.MONEY_LOTTERY, new LotteryMoreWillGetHelper(LotteryCurrencyMode.MONEY_LOTTERY));
        }

        /// <summary>
        /// Looks up by currency_model; any mode other than CASH_LOTTERY or MONEY_LOTTERY is not a
        /// key, so the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public LotteryMoreWillGetHelper GetHelper()
        {
            return helperDict[currency_model];
        }
    }
}
#endregion
#region 英雄抽卡展示界面model
namespace CALTAVIA.Game
{
    public class HeroLotteryResultCharacterModel
    {
        public GUIHeroLotteryResultList.StepData Data;
    }

    public class HeroLotteryResultListModel
    {
        public CALTAVIA.Unity.SequenceAnimation showIconAndModelAnim;
        public TaskHeroLottery.LotteryMode mode;
        public List<LANRAREL.Realm.GHero> heroes;
        public ConfBonus harmoniousBonus;
    }
}
#endregion
#region 获得多抽一次获得hero数据
namespace CALTAVIA.Game
{
	/// <summary>
	/// Works out how many more draws are needed before the next interval-based reward for each
	/// lottery kind and turns that into hint text. The private Calc methods scan a config table;
	/// the public Get methods add the player's stored draw count to a configured starting count,
	/// call the matching Calc method and format the result.
	/// </summary>
	public class LotteryMoreWillGetHelper
	{
		/// <summary>
		/// Filters hero probability rows and selects the hero statistics and starting count; the
		/// parameterless constructor leaves it at the enum default.
		/// </summary>
		readonly LotteryCurrencyMode currencyMode;
		public LotteryMoreWillGetHelper(LotteryCurrencyMode m):base()
		{
			currencyMode = m;
		}
		public LotteryMoreWillGetHelper():base() { }
		
		/// <summary>
		/// Takes hero rows for this currency mode that have exactly one special interval and picks
		/// the row reached in the fewest further draws. On equal distance the higher weight wins; a
		/// tie in both keeps the earlier row and logs a warning. Returns true if any row was taken;
		/// otherwise quality stays 0 and distance int.MaxValue.
		/// </summary>
		bool CalcNeedCountToNextMatchedQuality_Hero(int count, out int closerQuality, out int closerNeedCount)
		{
			closerQuality = 0;
			// Starting the best distance at int.MaxValue lets the first usable row win.
			closerNeedCount = int.MaxValue;
			bool bResult = false;

			int closerWeight = 0;

			ObjectDictionary<int, ConfHeroLotteryProbability> dictLottertProbability = Config.ReadFullDict<ConfHeroLotteryProbability>();
			if(dictLottertProbability != null){
				foreach (ConfHeroLotteryProbability heroLottertProbability in dictLottertProbability.Values){
					if (heroLottertProbability.lottery_type == currencyMode && heroLottertProbability.special_intervals != null)
					{
						if (heroLottertProbability.special_intervals.Length == 1)
						{
							int quality = heroLottertProbability.quality;
							SpecialWeight specialInterval = heroLottertProbability.special_intervals[0];
							// Draws left until count reaches the next multiple of interval, in
							// 1..interval for a non-negative count. Example: interval 10, count 23
							// gives 10 - 3 = 7; count 30 gives 10 - 0 = 10, a full interval rather
							// than 0.
							int needCount = specialInterval.interval - count % specialInterval.interval;
							// This check runs before the update and compares against the current
							// best, so it catches two rows landing on the same draw with the same
							// weight.
							if (needCount == closerNeedCount
								&& specialInterval.weight == closerWeight)
							{
								LogMan.Warning("策划表 herolotteryprobabilities 中配置有问题，interval配置的权重有冲突");
							}

							if (needCount < closerNeedCount
								|| (needCount == closerNeedCount && specialInterval.weight > closerWeight)
								)
							{
								closerQuality = quality;
								closerWeight = specialInterval.weight;
								closerNeedCount = needCount;
								
								bResult = true ;
							}
						}
						else
						{
							// Rows with more than one special interval are reported here and not
							// used in the search.
							LogMan.Crash("The conf has changed, algorithm needs to be adjusted!");
						}
					}
				}
			}

			return bResult;
		}


		/// <summary>
		/// Same search as the hero version, but over gem rows and without a currency filter. Also
		/// returns the winning row's lottery_bag_id in lib, which is 0 when nothing matched.
		/// </summary>
		bool CalcNeedCountToNextMatchedQuality_Gem(int count, out int closerQuality, out int closerNeedCount, out int lib)
		{
			closerQuality = 0;
			lib = 0;
			closerNeedCount = int.MaxValue;
			bool bResult = false;

			int closerWeight = 0;

			foreach (ConfGemLotteryProbability gemLottertProbability in Config.ReadFullDict<ConfGemLotteryProbability>().Values)
			{
				if (gemLottertProbability.special_intervals != null)
				{
					if (gemLottertProbability.special_intervals.Length == 1)
					{
						int quality = gemLottertProbability.quality;
						SpecialWeight specialInterval = gemLottertProbability.special_intervals[0];
						int needCount = specialInterval.interval - count % specialInterval.interval;
						if (needCount == closerNeedCount
							&& specialInterval.weight == closerWeight)
						{
							LogMan.Warning("策划表 gemlotteryprobabilities 中配置有问题，interval配置的权重有冲突");
						}

						if (needCount < closerNeedCount
							|| (needCount == closerNeedCount && specialInterval.weight > closerWeight)
							)
						{
							closerQuality = quality;
							closerWeight = specialInterval.weight;
							closerNeedCount = needCount;
                            lib = gemLottertProbability.lottery_bag_id;
							bResult = true;
						}
					}
					else
					{
						LogMan.Crash("The conf has changed, algorithm needs to be adjusted!");
					}
				}
			}

			return bResult;
		}


		/// <summary>
		/// Same nearest-interval search over pet rows, returning only the distance and the winning
		/// row's lottery_bag_id, with no quality.
		/// </summary>
		bool CalcNeedCountToNextMatched_Pet(int count, out int closerNeedCount, out int lib)
		{
			lib = 0;
			bool bResult = false;
			closerNeedCount = int.MaxValue;
			
			int closerWeight = 0;
			
			foreach (ConfPetLotteryProbability petLottertProbability in Config.ReadFullDict<ConfPetLotteryProbability>().Values)
			{
				if (petLottertProbability.special_intervals != null)
				{
					if (petLottertProbability.special_intervals.Length == 1)
					{
						SpecialWeight specialInterval = petLottertProbability.special_intervals[0];
						int needCount = specialInterval.interval - count % specialInterval.interval;
						if (needCount == closerNeedCount
						    && specialInterval.weight == closerWeight)
						{
							LogMan.Warning("策划表 petlotteryprobabilities 中配置有问题，interval配置的权重有冲突");
						}
						
						if (needCount < closerNeedCount
						    || (needCount == closerNeedCount && specialInterval.weight > closerWeight)
						    )
						{
							closerWeight = specialInterval.weight;
							closerNeedCount = needCount;
							lib = petLottertProbability.lottery_bag_id;

							bResult = true;
						}
					}
					else
					{
						LogMan.Crash("The conf has changed, equipment lottery algorithm needs to be adjusted!");
					}
				}
			}
			
			return bResult;
		}

		
		/// <summary>
		/// Same nearest-interval search over equipment rows, returning the distance and
		/// lottery_bag_id.
		/// </summary>
		bool CalcNeedCountToNextMatched_Equipment(int count, out int closerNeedCount, out int lib)
		{
			lib = 0;
			bool bResult = false;
			closerNeedCount = int.MaxValue;
			
			int closerWeight = 0;
			
			foreach (ConfEquipmentLotteryProbability equipLottertProbability in Config.ReadFullDict<ConfEquipmentLotteryProbability>().Values)
			{
				if (equipLottertProbability.special_intervals != null)
				{
					if (equipLottertProbability.special_intervals.Length == 1)
					{
						SpecialWeight specialInterval = equipLottertProbability.special_intervals[0];
						int needCount = specialInterval.interval - count % specialInterval.interval;
						if (needCount == closerNeedCount
							&& specialInterval.weight == closerWeight)
						{
							LogMan.Warning("策划表 equipmentlotteryprobabilities 中配置有问题，interval配置的权重有冲突");
						}
						
						if (needCount < closerNeedCount
							|| (needCount == closerNeedCount && specialInterval.weight > closerWeight)
							)
						{
							closerWeight = specialInterval.weight;
							closerNeedCount = needCount;
							lib = equipLottertProbability.lottery_bag_id;
							
							bResult = true;
						}
					}
					else
					{
						LogMan.Crash("The conf has changed, equipment lottery algorithm needs to be adjusted!");
					}
				}
			}
			
			return bResult;
		}

		/// <summary>
		/// The count fed to the search is the player's total gem draws plus init_lottery_count, so
		/// that offset shifts where the intervals fall. Example: 5 draws plus 3 is 8, and with
		/// interval 10 that gives needCount 2. When nothing matches, desc stays empty and the out
		/// values keep the search's defaults.
		/// </summary>
		public bool GetGemLotteryMoreWillGetDesc(out string desc, out int needCount, out int quality, out int lib)
		{
			desc = string.Empty;
			
			int innerCount = Bean<RoleMan>.Instance.GemLotteryTotalCount
				+ Config.gemlotteryconst.init_lottery_count;
			
			bool bResult = false;
			// bResult starts false, so this simply takes the search result.
			bResult |= CalcNeedCountToNextMatchedQuality_Gem(innerCount, out quality, out needCount, out lib);
			
			if (bResult)
			{
				string qualityColor = CommonTools.GetCommonQualityColorDesc(quality);
				// A distance of one uses the next-time text with just the quality color. Larger
				// distances also pass the highlight color and the count.
				if (needCount == 1)
				{
					string descLoc = Locale.L("ui.gem.lottery.next.time.will.get", qualityColor);
					desc = descLoc;
				}
				else
				{
					string strColor = ColorPaletteTool.GetColorHtmlString("hero.lottery.need.more.count.color");
					string descLoc = Locale.L("ui.gem.lottery.more.will.get", strColor, needCount, qualityColor);
					desc = descLoc;
				}
			}

			return bResult;
		}


		/// <summary>
		/// The reward named in the pet text is the tenth_return_bonus item from config, not
		/// anything read from the matched row.
		/// </summary>
		public bool GetPetLotteryMoreWillGetDesc(out string desc, out int needCount, out int lib)
		{
			desc = string.Empty;
			
			int innerCount = Bean<RoleMan>.Instance.PetLotteryTotalCount
				+ Config.petlotteryconst.init_lottery_count;
			
			bool bResult = false;
			bResult |= CalcNeedCountToNextMatched_Pet(innerCount, out needCount, out lib);
			
			if (bResult)
			{
				string extraGetDescLoc = Bean<ItemMan>.Instance.GoodsName(EGoodsType.GOODS_ITEM, Config.petlotteryconst.tenth_return_bonus.bonus_id);
				if (needCount == 1)
				{
					string descLoc = Locale.L("ui.pet.lottery.next.time.will.get", extraGetDescLoc);
					desc = descLoc;
				}
				else
				{
					string strColor = ColorPaletteTool.GetColorHtmlString("hero.lottery.need.more.count.color");
					string descLoc = Locale.L("ui.pet.lottery.more.will.get", strColor, needCount, extraGetDescLoc);
					desc = descLoc;
				}
			}
			
			return bResult;
		}
		
		
		/// <summary>
		/// The equipment text names the configured mustHaveItemId item; the matched row supplies
		/// only the distance and lib.
		/// </summary>
		public bool GetEquipmentLotteryMoreWillGetDesc(out string desc, out int needCount, out int lib)
		{
			desc = string.Empty;
			
			int innerCount = Bean<RoleMan>.Instance.EquipmentLotteryTotalCount
				+ Config.equipmentlotteryconst.init_lottery_count;

			bool bResult = false;
			bResult |=  CalcNeedCountToNextMatched_Equipment(innerCount, out needCount, out lib);
			
			if (bResult)
			{
				string extraGetDescLoc = Bean<ItemMan>.Instance.GoodsName(EGoodsType.GOODS_ITEM, Config.equipmentlotteryconst.mustHaveItemId);
				if (needCount == 1)
				{
					string descLoc = Locale.L("ui.equipment.lottery.next.time.will.get", extraGetDescLoc);
					desc = descLoc;
				}
				else
				{
					string strColor = ColorPaletteTool.GetColorHtmlString("hero.lottery.need.more.count.color");
					string descLoc = Locale.L("ui.equipment.lottery.more.will.get", strColor, needCount, extraGetDescLoc);
					desc = descLoc;
				}
			}
			
			return bResult;
		}

		/// <summary>
		/// Returns false without searching when there are no statistics for this mode. The starting
		/// offset is added only for the cash and money modes; any other mode uses the raw whole
		/// count.
		/// </summary>
		public bool GetHeroLotteryMoreWillGetDesc(out string desc)
		{
			desc = string.Empty;
			HeroLotteryStatistic herolotterystatistics = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(currencyMode);
			if (herolotterystatistics == null)
				return false;

			int quality;
			int time;
			int current = herolotterystatistics.hero_lottery_whole_count;
			if (currencyMode == LotteryCurrencyMode.CASH_LOTTERY)
				current += Config.herolotteryconst.init_cash_lottery_count;
			else if (currencyMode == LotteryCurrencyMode.MONEY_LOTTERY)
				current += Config.herolotteryconst.init_money_lottery_count;

			// time is the draw distance. Example: whole count 7, offset 0 and interval 10 give
			// time 3, so the more-will-get text shows 3.
			if (this.CalcNeedCountToNextMatchedQuality_Hero(current, out quality, out time))
			{
				string sQuality = CommonTools.GetCommonQualityColorDesc(quality);
				if (time == 1)
				{
					string strTimeWillGet = Locale.L("ui.hero.lottery.next.time.will.get", sQuality);
					desc = strTimeWillGet;
					return true;
				}
				else
				{
					string strColor = ColorPaletteTool.GetColorHtmlString("hero.lottery.need.more.count.color");
					string strTimeWillGet = Locale.L("ui.hero.lottery.more.will.get", strColor, time, sQuality);
					desc = strTimeWillGet;
					return true;
				}
			}
			else
				return false;
		}
	}
}
#endregion
#region 消耗确认弹出框
namespace CALTAVIA.Game
{
    /// <summary>
    /// Confirmation dialog showing a cost and two buttons. Set Cost, Message and the optional texts
    /// and handlers, then call Show. Once the window hides, the instance unhooks itself and drops
    /// both handler lists.
    /// </summary>
    public class DialogConsumeCost
    {
        public ConfCost Cost { get; set; }
        public string Message { get; set; }
        public string ButtonNoText { get; set; }
        public string ButtonYesText { get; set; }
        public string Info { get; set; }

        public event EventHandler ClickButtonYes;
        public event EventHandler ClickButtonNo;

        GUIPresembledDialog.CmdConsumeSpecified cmd;

        public void Show()
        {
            // Without a cost the dialog is not shown and no handler will run.
            if (Cost == null)
            {
                LogMan.Error("Null COST object; aborting.");
                return;
            }

            // Info and the money icon exclude each other. With Info set, the content array holds
            // an info label and a null in the icon slot; without it, the cost icon and count
            // appear and the info slot is null.
            DialogLabelContent info = string.IsNullOrEmpty(Info) ? null
                : new DialogLabelContent(Info);
            DialogMoneyIconWithCountContent noMultiTip = string.IsNullOrEmpty(Info) ? new DialogMoneyIconWithCountContent(Cost.cost_type, Cost.cost_count, false) : null;
            // Empty or null button texts fall back to the shared cancel and confirm strings.
            string buttonNoText = string.IsNullOrEmpty(ButtonNoText) ? StringConstants.ButtonTextCancel : ButtonNoText;
            // The buttons receive the handler values as they are at this moment. Delegates are
            // immutable, so handlers added to ClickButtonYes or ClickButtonNo after Show never
            // reach this dialog.
            DialogButtonContent buttonNo = new DialogButtonContent(buttonNoText, true, ClickButtonNo);
            string buttonYesText = string.IsNullOrEmpty(ButtonYesText) ? StringConstants.ButtonTextConfirm : ButtonYesText;
            DialogButtonContent buttonYes = new DialogButtonContent(buttonYesText, true, ClickButtonYes);
            
            this.cmd = new GUIPresembledDialog.CmdConsumeSpecified
            {
                Contents = new DialogContent[]{
					new DialogLabelContent(Message),
					noMultiTip,
                    buttonNo,
					buttonYes,
					info
				},
            };

            // Lets the instance release the command and its handlers when the window goes away.
            this.cmd.WindowHide += this.OnWindowHide;
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }


        /// <summary>
        /// The null check stops a second hide event from doing anything after cmd was cleared.
        /// Because both events are cleared, calling Show again needs the handlers attached again.
        /// </summary>
        void OnWindowHide(object sender, EventArgs e)
        {
            if(this.cmd != null){
                this.cmd.WindowHide -= this.OnWindowHide;
                this.cmd = null;
                this.ClickButtonYes = null;
                this.ClickButtonNo = null;
            }
        }


        /// <summary>
        /// Attaches the optional handlers before Show so they reach the buttons, then returns the
        /// instance.
        /// </summary>
        public static DialogConsumeCost QuickShow(string message, ConfCost cost, EventHandler onYes = null, EventHandler onNo = null)
        {
            DialogConsumeCost dialog_consum_cost = new DialogConsumeCost
            {
                Cost = cost,
                Message = message
            };

            if (onYes != null)
            {
                dialog_consum_cost.ClickButtonYes += onYes;
            }
            if (onNo != null)
            {
                dialog_consum_cost.ClickButtonNo += onNo;
            }

            dialog_consum_cost.Show();
            return dialog_consum_cost;
        }
    }
}
#endregion
#region 关卡切换动画节点
namespace CALTAVIA.Game
{
    /// <summary>
    /// Base of a timed step. The code supports the order Enter, then Tick each frame until stat
    /// becomes End, then Exit, with subclasses hooking OnEnter, OnTick and OnExit. Exit itself does
    /// not change stat.
    /// </summary>
    public class LevelAnimationNode
    {
        public enum State
        {
            Ready,
            Ticking,
            End
        }
        public State stat = State.Ready;
        /// <summary>
        /// Starting at float.MaxValue means a node whose duration is never set ends, in practice,
        /// only through Finish.
        /// </summary>
        private float durationTime = float.MaxValue;


        public event Action EventNodeExit;

        public float DurationTime
        {
            get { return durationTime; }
            set { durationTime = value; }
        }

        public void Enter()
        {
            this.stat = State.Ticking;
            OnEnter();
        }

        protected virtual void OnEnter()
        {
        }

        /// <summary>
        /// OnTick runs before the time is reduced, so subclasses see the time left at the start of
        /// this frame. stat turns End once the remaining time is zero or less. Tick does not check
        /// stat, so further calls keep counting down.
        /// </summary>
        public void Tick(float dealtaTime)
        {
            OnTick(dealtaTime);
            this.durationTime -= dealtaTime;
            if (this.durationTime <= 0)
            {
                this.stat = State.End;
            }
        }

        protected virtual void OnTick(float dealtaTime)
        {
        }

        /// <summary>
        /// EventNodeExit listeners run before the subclass cleanup in OnExit.
        /// </summary>
        public void Exit()
        {
            if (EventNodeExit != null)
            {
                EventNodeExit();
            }
            OnExit();
        }

        protected virtual void OnExit()
        {
        }

        /// <summary>
        /// Ends the node at once regardless of the time left, without calling Exit.
        /// </summary>
        public void Finish()
        {
            this.stat = State.End;
        }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////
    // 关卡切换各种动画，单节点播放的，当节点打断的时候，要释放资源
    public class MoveAnimationNode : LevelAnimationNode
    {
        private Transform target;
        private Vector3 beginPos;
        private Vector3 endPos;
        private float totalTime;

        public MoveAnimationNode(Transform target, Vector3 begin, Vector3 end, float durationTime)
        {
            this.target = target;
            this.beginPos = begin;
            this.endPos = end;
            this.DurationTime = durationTime;
            // totalTime keeps the full length, because DurationTime counts down.
            this.totalTime = durationTime;
        }

        /// <summary>
        /// Progress is the used fraction of totalTime, taken before this frame's subtraction.
        /// Example: totalTime 1 with 0.25 per tick gives 0, 0.25, 0.5 and 0.75, after which the
        /// node ends, so no tick lands on endPos.
        /// </summary>
        protected override void OnTick(float dealtaTime)
        {
            if (target != null)
                target.position = Vector3.Lerp(beginPos, endPos,
                    1 - DurationTime / totalTime);
        }

        /// <summary>
        /// Snaps to endPos, which the ticks stop short of, then drops the reference. target must
        /// still be set when this runs.
        /// </summary>
        protected override void OnExit()
        {
            this.target.transform.position = endPos;
            this.target = null;
        }
    }

    /// <summary>
    /// On Enter, starts the checkpoint's rotation animation, which also records the checkpoint as
    /// reversed for ShowAll; after that it just waits out its duration.
    /// </summary>
    public class PlayReversingAnimationNode : LevelAnimationNode
    {
        private HeroTrialLevelCheckPoint checkPoint;

        public PlayReversingAnimationNode(HeroTrialLevelCheckPoint checkPoint, float duration)
        {
            this.checkPoint = checkPoint;
            this.DurationTime = duration;
        }

        protected override void OnEnter()
        {
            this.checkPoint.PlayRotaionAnimation();
        }

        protected override void OnExit()
        {
            checkPoint = null;
        }
    }


    /// <summary>
    /// Waits half a second, then on Exit finds the level just won. If that level has an
    /// after-dialogue, the dialogue is queued before the window is asked to prepare the next scene.
    /// </summary>
    public class CheckAfterLevelWinned : LevelAnimationNode
    {
        GUIHeroTrialSelectLevel window;
        HeroTrialMan htInstance;
        public CheckAfterLevelWinned(GUIHeroTrialSelectLevel window)
        {
            DurationTime = 0.5f;
            this.window = window;
			htInstance = Bean<HeroTrialMan>.Instance;
        }

        protected override void OnExit()
        {
            base.OnExit();

			int chapterId = htInstance.CurrentChapterId;
			int levelIndex = htInstance.CurrentLevelIndex;
			// On a scene change, the chapter id steps back by one and levelIndex becomes 5.
			// Example: chapter 3 becomes chapter 2, and the by-index lookup below uses index 4.
			if (htInstance.IsNeedChangeNextScene)
			{
				chapterId = htInstance.CurrentChapterId - 1;
				levelIndex = 5;
			}
			ConfHeroTrialLevel confLevel = null;
            // A non-zero LastDundeonId takes priority and the level is found by dungeon id.
            // Otherwise it is found by chapter and the index one below levelIndex.
            if (htInstance.LastDundeonId == 0)
            {
                confLevel = htInstance.GetConfLevelByIndex(chapterId, levelIndex -1);
            }
            else
            {
                confLevel = htInstance.GetConfLevelByDungeonId(htInstance.LastDundeonId);
            }
			// With no matching level nothing further happens here, so NeedPrepareNewScene is not
			// called.
			if(confLevel != null)
			{
				if (confLevel.dialogue_id_after != 0)
				{
					var confDialgoue = Config.Get<ConfDialogue>(confLevel.dialogue_id_after, true);
					if(confDialgoue != null)
					{
						// NeedPrepareNewScene is moved into the dialogue's finish callback, so the
						// scene is prepared after the dialogue ends.
						window.AddDialogueNode(new UINodeEventListener {
							onNodeFinish = evt => {
								window.NeedPrepareNewScene(levelIndex);
							},
						}, confLevel.dialogue_id_after, 0.5f);
					}
					else
					{
						// A missing dialogue config is logged once and skipped, so the scene flow
						// carries on.
						LogMan.WarningOnce(string.Format("ConfDialogue id = {0} is null~!", confLevel.dialogue_id_after));
						window.NeedPrepareNewScene(levelIndex);
					}
				}
				else
				{
					window.NeedPrepareNewScene(levelIndex);
				}
			}
        }
    }

    /// <summary>
    /// Waits its duration, then opens the dialogue on Exit with the given listener and releases the
    /// listener.
    /// </summary>
    public class ShowDialogueNode : LevelAnimationNode
    {
        private UINodeEventListener listener;
        private int dialogueId;

        public ShowDialogueNode(UINodeEventListener listener, int dialogueId, float duration)
        {
            this.listener = listener;
            this.DurationTime = duration;
            this.dialogueId = dialogueId;
        }

        protected override void OnExit()
        {
			Singleton<DialogueMan>.Instance.ShowDialogue(dialogueId, listener: listener);
            this.listener = null;
        }
    }

    /// <summary>
    /// 多节点同时播放的，全部节点播放完，会触发这个节点的OnExit
    /// </summary>
    public class MultiParallelNode : LevelAnimationNode
    {
        /// <summary>
        /// Children are ticked and exited but never entered here, so a child's OnEnter does not run
        /// through this node. This node ends by its own DurationTime or Finish; the children's stat
        /// is not read.
        /// </summary>
        private List<LevelAnimationNode> lstNodes = new List<LevelAnimationNode>();

        public void AddNode(LevelAnimationNode node)
        {
            lstNodes.Add(node);
        }

        protected override void OnTick(float dealtaTime)
        {
            for (int i = 0; i < lstNodes.Count; i++)
            {
                lstNodes[i].Tick(dealtaTime);
            }
        }

        protected override void OnExit()
        {
            for (int i = 0; i < lstNodes.Count; i++)
            {
                lstNodes[i].Exit();
            }
            // Clearing after the exits means a second Exit repeats no child cleanup and the node
            // keeps no references.
            lstNodes.Clear();
        }
    }
}
#endregion
#region 副本场景中按照程序编码开启动画
namespace CALTAVIA.Game
{
    /// <summary>
    /// Drives one checkpoint of the trial scene. Init clones the checkpoint model and finds sibling
    /// slots next to the monster slot; the animator then switches between normal, reversed and
    /// rotating poses, and the demo monster, demo hero and effects are placed on those slots. Init
    /// must run first, and DemModel must be assigned before any method that touches the monster.
    /// </summary>
    public class HeroTrialLevelCheckPoint
    {
        private Animator animator;
        private GUIHeroTrialSelectLevel ownerWindow;

        private Client.Character.DemoModel demoMonster;
        private Client.Character.DemoHero demoHero;

        private Transform checkPointModel;
        private Transform playerSlot;
        private GameObject lockerModel;

        /// <summary>
        /// Effects are parented under these slots, and ShowAll deactivates them again.
        /// </summary>
        private Transform birthEffectSlot, dieEffectSlot;

        public const string IdleNormal = "idle01";
        public const string IdleReverse = "dile02";
        public const string Reversing = "rotation";

        private const string StrPlayer = "player";
        private const string StrMonster = "monster";
        private const string StrDie = "die";
        private const string StrBirth = "birth";
        private const string LockerModelStr = "LockerModel";

		/// <summary>
		/// Animator state names checked by IsInXState; they are separate from the bool parameter
		/// names above, which SetAnimatorParameter sets.
		/// </summary>
		public const string IdeleNormalStateName = "idle01";
		public const string IdeleReversedStateName = "idle02";
		public const string ReversingStateName = "rotation";

		private string standAction;

        private int levelIndex;

        public int debugOrgIndex;

		public enum EffectType
		{
			HeroAppear = 1,
			HeroDisappear = 2,
			MonsterDisappear = 3
		}

		/// <summary>
		/// Remembers the last pose so ShowAll can restore it after HideAll.
		/// </summary>
		private bool isReversed = false;

        public int LevelIndex
        {
            get
            {
                return levelIndex;
            }

            set
            {
                this.levelIndex = value;
            }
        }

		public Animator Animator
		{
			get
			{
				return animator;
			}
			
			set
			{
				animator = value;
			}
		}

		public GUIHeroTrialSelectLevel OwnerWindow
		{
			get
			{
				return this.ownerWindow;
			}
		}

		public Client.Character.DemoModel DemModel
		{
			get
			{
				return this.demoMonster;
			}
			
			set
			{
				demoMonster = value;
			}
		}
	
	
        /// <summary>
        /// The player, birth, die and LockerModel objects are looked up by name under monsterSlot's
        /// parent.
        /// </summary>
        public void Init(Transform monsterSlot, ConfHeroTrialLevel confLevel, GUIHeroTrialSelectLevel window, string standAction)
        {
			this.isReversed = false;

            var parent = monsterSlot.parent;

            // Reuses an existing LockerModel under the parent; otherwise clones one from the
            // configured path and gives it that name.
            var lockTran = parent.FindChild(LockerModelStr);
            if (lockTran != null)
            {
                lockerModel = lockTran.gameObject;
            }
            else
            {
            	lockerModel = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(Bean<HeroTrialMan>.Instance.strLockerModelPath);
                lockerModel.name = LockerModelStr;
            }
           
            // The locker is moved under the monster slot with a reset local transform and starts
            // hidden.
            lockerModel.transform.parent = monsterSlot;
            lockerModel.transform.ResetTransform();
			SetLockerModelVisible(false);

			this.standAction = standAction;

            playerSlot = parent.FindChild(StrPlayer);
            birthEffectSlot = parent.FindChild(StrBirth);
            dieEffectSlot = parent.FindChild(StrDie);

            /////////副本场景中的checkPointModel
            checkPointModel = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(confLevel.check_point_path).transform;
            // The prefab's own scale is read before reparenting, then multiplied by
            // check_point_scale.
            var scale = checkPointModel.transform.localScale;
            checkPointModel.parent = monsterSlot.parent;
            checkPointModel.transform.localRotation = Quaternion.identity;
            checkPointModel.transform.localPosition = Vector3.zero;

            // The monster slot offset is then multiplied by the x part of this scale so it keeps
            // its place on the scaled model. Example: prefab scale 1 and check_point_scale 2 move
            // a slot at (0, 0, 3) to (0, 0, 6).
            var totalScale = scale * confLevel.check_point_scale;
            checkPointModel.transform.localScale = totalScale; // 支持配置放大或缩小，这个值美术保证与场景、相机匹配

            //monster的偏移乘以缩放倍数，让副本场景中的模型复位
            monsterSlot.localPosition = monsterSlot.localPosition * totalScale.x;

            // The Animator must be on the clone's root object, because the pose methods below call
            // it directly.
            animator = checkPointModel.GetComponent<Animator>();
            this.ownerWindow = window;
        }

        /// <summary>
        /// Destroys the checkpoint clone; the locker and demo characters are left as they are.
        /// </summary>
        public void UnInit()
        {
            if (checkPointModel != null)
            {
                GameObject.Destroy(checkPointModel.gameObject);
            }
        }

        /// <summary>
        /// The down and up moves are relative, so overlapping calls still cancel out. The coroutine
        /// runs on the owner window, which therefore has to be active.
        /// </summary>
        public void SetAnimatorParameter(string name, bool value)
        {
            animator.SetBool(name, value);
            // 直接瞬移检查点到镜头外
            checkPointModel.localPosition += new Vector3(0, -100000f, 0);

            ownerWindow.StartCoroutine(DelayMovePointBack(checkPointModel));
        }

        IEnumerator DelayMovePointBack(Transform point)
        {
            yield return null;             // 等待一帧，事件单位瞬移操作即将结束
            point.localPosition += new Vector3(0, 100000f, 0);
        }


        /// <summary>
        /// For an earlier level, returns false with no message; for a later level, returns false
        /// and shows a message. For the current level it moves the camera, then after
        /// testCameraMoveTime hides the other checkpoints and road and opens the level info
        /// dialogue, returning true at once.
        /// </summary>
        public bool OpenLevelInfoDialogue()
        {
            if (this.levelIndex < Bean<HeroTrialMan>.Instance.CurrentLevelIndex)
            {
            	return false;
            }
            else if(this.levelIndex > Bean<HeroTrialMan>.Instance.CurrentLevelIndex)
            {
            	UIUtils.ShowSystemNormalMessage(Locale.L("ui.hero.trial.need.finish.prelevel"));
            	return false;
            }
            else
            {
                SwitchToDemoMonster();
                ownerWindow.AddWaitNode(ownerWindow.testCameraMoveTime,() =>
                {
                    ownerWindow.HideCheckPointsAndRoad(this);
                    ownerWindow.OpenLevelInfoDialogue(levelIndex);
                });
            	
            	return true;
            }
        }
		
		/// <summary>
		/// Checks animator layer 0 only.
		/// </summary>
		public bool IsInXState(string stateName)
		{
			return this.animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
		}

		void ShouldSaveReversedStatusForRecoverWhenShowAgain(bool reversedStatus)
		{
			this.isReversed = reversedStatus;
		}
		
		/// <summary>
		/// Skips when the animator is already in the idle state, so no parameter is set and the
		/// model is not moved off screen.
		/// </summary>
		void SetToUnreversed()
		{
			if(!IsInXState(IdeleNormalStateName))
				this.SetAnimatorParameter(IdleNormal, true);
		}

		void SetToReversed()
		{
			if(!IsInXState(IdeleReversedStateName))
				this.SetAnimatorParameter(IdleReverse, true);
		}

		/// <summary>
		/// Records the normal pose, shows the demo monster (which must be set) and returns the
		/// animator to normal idle.
		/// </summary>
		public void SetToNormalState()
		{
			this.ShouldSaveReversedStatusForRecoverWhenShowAgain(false);
			this.demoMonster.SetVisible(true);
			this.SetToUnreversed();
		}

		/// <summary>
		/// Records the reversed pose and hides the demo monster if there is one.
		/// </summary>
		public void SetToReversedState()
		{
			this.ShouldSaveReversedStatusForRecoverWhenShowAgain(true);
			if(this.demoMonster != null)
				this.demoMonster.SetVisible(false);
			this.SetToReversed();
		}

        /// <summary>
        /// Sets the rotation bool directly, without the off-screen move used by
        /// SetAnimatorParameter, and records the reversed pose.
        /// </summary>
        public void PlayRotaionAnimation()
        {
        	ShouldSaveReversedStatusForRecoverWhenShowAgain(true);
			this.animator.SetBool(Reversing, true);
        }

        public void SetDemoMonsterVisible(bool visible)
        {
            demoMonster.SetVisible(visible);
        }

        public void HideMonsterWithEffect()
        {
        	this.PlayEffect(EffectType.MonsterDisappear);
        	SetDemoMonsterVisible(false);
        }

		public void HideDemoHeroWithEffect()
		{
        	this.PlayEffect(EffectType.HeroDisappear);
			SetDemoHeroUnVisible();
		}
		
	    /// <summary>
	    /// The hero plays its selection action, and the appear effect goes to the birth slot. The
	    /// hero is then attached to the player slot and remembered for HideDemoHeroWithEffect.
	    /// </summary>
	    public void ShowDemoHeroWithEffect(Client.Character.DemoHero demoHero)
	    {
            demoHero.PlayAction(Client.Character.CharacterActionType.ACTION_SELECTION);
            this.PlayEffect(EffectType.HeroAppear);
            SetDemoHeroVisible(demoHero);
	    }

        public void SetLockerModelVisible(bool isVisble)
        {
            lockerModel.SetActive(isVisble);
        }

        public void SetDemoHeroVisible(Client.Character.DemoHero demoHero)
        {
            demoHero.SetVisible(true);
            demoHero.SetParent(playerSlot);
            this.demoHero = demoHero;
        }

        /// <summary>
        /// Detaches the hero from the player slot and forgets it. A hero must have been set earlier
        /// by SetDemoHeroVisible.
        /// </summary>
        private void SetDemoHeroUnVisible()
        {
            demoHero.SetVisible(false);
            demoHero.SetParent(null);
            demoHero = null;
        }

        /// <summary>
        /// Places the scene camera transform at the window's point position and rotation under the
        /// checkpoint's parent. The resulting world pose is then handed to SmartCamera as a
        /// smoothed target over testCameraMoveTime, the same time OpenLevelInfoDialogue waits.
        /// </summary>
        public void SwitchToDemoMonster()
        {
            var smartCameraTran = ownerWindow.SceneCamera.transform;
            smartCameraTran.parent = checkPointModel.parent;
            smartCameraTran.localPosition = ownerWindow.PointLocalPos;
            smartCameraTran.localRotation = ownerWindow.PointCamerLocalRotation;

            SmartCamera.Instance.RedefineSmoothTime(ownerWindow.testCameraMoveTime);
            SmartCamera.Instance.SetSmoothPosition(smartCameraTran.position);
            SmartCamera.Instance.SetSmoothRotation(smartCameraTran.rotation);
            SmartCamera.Instance.Stay();
        }
		
		public void PlayEffect(EffectType type)
		{
			// The enum's integer value (1 to 3) picks the preload path; if the window returns no
			// effect object, nothing is placed.
			var go = this.ownerWindow.RequireEffect(HeroTrialMan.GetPreLoadPathByIndex((int)type));
			if(go != null)
			{
				Transform parent = null;
                // Hero appear and hero disappear both use the birth slot, and monster disappear
                // uses the die slot. Any other value leaves parent null.
                switch (type)
                {
                    case EffectType.HeroAppear:
                        parent = this.birthEffectSlot;
                        break;
                    case EffectType.HeroDisappear:
                        parent = this.birthEffectSlot;
                        break;
                    case EffectType.MonsterDisappear:
                        parent = this.dieEffectSlot;
                        break;
                    default:
                        break;
                }
                CommonTools.SetParent(go.transform, parent);
			}
		}

        /// <summary>
        /// Hides the whole parent that holds the checkpoint model and its slots.
        /// </summary>
        public void HideAll()
        {
            this.checkPointModel.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reactivates the parent, restarts the monster's stand action and turns off leftover
        /// effects. It then restores the pose recorded by the last state change, so the demo
        /// monster must be set.
        /// </summary>
        public void ShowAll()
        {
            this.checkPointModel.parent.gameObject.SetActive(true);
            this.demoMonster.PlayAction(standAction);
            
            DeactiveEffects();

            if (isReversed)
            {
            	this.SetToReversed();
            }
            else
            {
            	this.SetToUnreversed();
            }
        }

        private void DeactiveEffects()
        {
            DeactiveChildren(birthEffectSlot);
            DeactiveChildren(dieEffectSlot);
        }

        /// <summary>
        /// Deactivates each direct child of the slot; the objects stay in the hierarchy.
        /// </summary>
        private void DeactiveChildren(Transform parent)
        {
            for (int i = parent.childCount - 1; i >= 0; --i)
            {
                Transform child = parent.GetChild(i);
                child.gameObject.SetActive(false);
            }
        }
    }
}
#endregion
