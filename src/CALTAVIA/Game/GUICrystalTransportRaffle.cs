/*
 * Runs a spinning-arrow turntable for crystal transport rolls. The normal, top and special buttons
 * check color rules and costs, then ask CrystalTransportMan to commit a roll. When the manager
 * raises OnRollRe with the result color, Update spins the arrow along positionCurve so that it
 * stops on the center of the section that GetNewPos returns. After the success dialog closes,
 * StopRoll lights the section effects and applies the new data, and ShowResult then unlocks the UI
 * and redraws the panel through OnShow. UIBlackboard.CanMainContentsMenuReturn works as the busy
 * lock: it is cleared while a roll is in progress, and every button checks it.
 */
#region using
using UnityEngine;
using System;
using CALTAVIA.Unity;
#endregion

namespace CALTAVIA.Game {
	public class GUICrystalTransportRaffle : GUIView {

		public GameObject btnRaffle;
		public GameObject goRaffleCost;
		public UILabel labelRaffleFree;
		public UILabel labelRaffleCost;

		public GameObject btnTop;
		public GameObject goTopCost;
		public UILabel labelTopCost;

		public GameObject btnSpecial;
		public GameObject goSpecialCost;
		public UILabel labelSpecialCost;

		public UISprite arrowSp;

		/// <summary>
		/// Screen slot i shows roll section saveData.turntable[i]. Most loops index this array up
		/// to sectionTotal without checking its length, so it needs at least sectionTotal entries.
		/// </summary>
		public GUIRaffleSection[] sections = null;

		public UILabel specialTip;

		/// <summary>
		/// Curve values are in turns, because Update multiplies them by 360. The last key's value
		/// is taken as the total turns of the acceleration and deceleration phases. The slope at
		/// accelerateTime sets the cruising speed, so the curve must still be rising at that point.
		/// </summary>
		public AnimationCurve positionCurve = new AnimationCurve();// 对应的AnimationCurve，第一个值最好为0
		public float accelerateTime = 1.5f;// 加速时间
		public float constantTime = 2.0f;// 匀速时间
		public float decelerateTime = 1.5f;// 减速时间
		private float passTime = 0.0f;// 经过的时间
		/// <summary>
		/// Update uses this value instead of constantTime. OnRollRe recomputes it for each roll so
		/// that the spin ends on the result section.
		/// </summary>
		private float dynamicConstantTime = 0.0f;// 动态的匀速时间=固定匀速时间+调整的时间
		private float totalDis = 0.0f;// 加速到最高速，并保持到匀速时间后，的总旋转角度（可用以做和服务端的配置对比）
		/// <summary>
		/// Update multiplies this by 360, so it is actually in turns per second.
		/// </summary>
		private float constantSpeed = 0.0f;// 匀速速度：每秒的旋转角度

		/// <summary>
		/// Set by OnRollRe. It is cleared when the spin finishes or when StopRoll runs.
		/// </summary>
		private bool runArrow = false;// 总开关

		/// <summary>
		/// Center of the section the arrow starts from, in degrees. Update subtracts it from the z
		/// rotation, so spins are measured from that center.
		/// </summary>
		private float startAngle = 0.0f;
		private float sectionAngle = 0.0f;
		private float sectionhalfAngle = 0.0f;

		public Action<bool> OnSetCenterBtnDarken;
		public Action OnRollResultDialogOver;

		private bool needClearEffect = false;
		private bool isMaxQuality = false;
		private bool isSpecialQuality = false;
		/// <summary>
		/// Kept from OnRollRe until the spin ends, then passed to the success dialog.
		/// </summary>
		private RaffleColorType resultColorForSuccessShow = RaffleColorType.White;

		public void OnInit()
		{
			InitUI();
			InitEvent();
		}

		private void InitUI()
		{
			// A mismatch is only logged. The angles below still use sectionTotal.
			if (sections.Length != Bean<CrystalTransportMan>.Instance.sectionTotal)
			{
				LogMan.Error("美术资源配置的转盘扇区数量不对");
			}
			
			// For example, 8 sections give 45° each, and the 22.5° half is added to aim at section
			// centers.
			sectionAngle = 360.0f / Bean<CrystalTransportMan>.Instance.sectionTotal;
			sectionhalfAngle = sectionAngle / 2.0f;
		}

		private void InitEvent()
		{
			UIEventUtils.OnClick(btnRaffle, OnClickRollButton);
			UIEventUtils.OnClick(btnTop, OnClickTopButton);
			UIEventUtils.OnClick(btnSpecial, OnClickSpecial);
		}

		private void OnClickRollButton()
		{
			// While a roll is in progress, CanMainContentsMenuReturn is false and the click is
			// ignored silently. A message appears only for max quality.
			if (isMaxQuality || !UIBlackboard.Instance.CanMainContentsMenuReturn)
			{
				if (isMaxQuality)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui_crystal_transport_roll_button_max_quality"));
				}
				return;
			}

			if (Bean<CrystalTransportMan>.Instance.CanRollByColor() == false)
			{
                UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_roll_top_color"));
				return;
			}
			

			ConfCost cost = Bean<CrystalTransportMan>.Instance.GetCurrentRollCost();
			// A null cost skips the affordability check and commits directly.
			if (cost != null)
			{
				bool canOperation = CostOrConditionCheckTool.CheckCostAndCondition(cost);
				if (!canOperation) return;
			}

			// None asks for an ordinary roll. The result arrives later through OnRollRe.
			Bean<CrystalTransportMan>.Instance.CommitCrystalTransportBingoRoll(RaffleColorType.None);
		}

		private void OnClickTopButton()
		{
			if (isMaxQuality || !UIBlackboard.Instance.CanMainContentsMenuReturn)
			{
				if (isMaxQuality)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui_crystal_transport_roll_top_button_max_quality"));
				}
				return;
			}

			bool checkSuccess = Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.FACTION_CRYSTAL_TRANSPORT_TOP_ROLL, true);
			if (checkSuccess)
			{
				// StopRoll(false) goes straight to ShowResult, which applies the new data, unlocks
				// the flags and redraws the panel. This happens before the checks below, even if
				// they then abort.
				StopRoll(false);

				if (Bean<CrystalTransportMan>.Instance.CanRollByColor() == false)
				{
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_roll_top_color"));
					return;
				}

				ConfCost cost = Bean<CrystalTransportMan>.Instance.GetCurrentTopRollCost();
				if (cost != null)
				{
					bool canOperation = CostOrConditionCheckTool.CheckCostAndCondition(cost);
					if (!canOperation) return;
				}

				// A top roll commits with Orange as the requested color.
				Bean<CrystalTransportMan>.Instance.CommitCrystalTransportBingoRoll(RaffleColorType.Orange);
			}
		}

		private void OnClickSpecial()
		{
			// Unlike the other buttons, this one shows no message when special quality is already
			// reached.
			if (isSpecialQuality || !UIBlackboard.Instance.CanMainContentsMenuReturn)
			return;

			bool checkSuccess = Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.FACTION_CRYSTAL_TRANSPORT_SPECIAL_ROLL, true);
			if (checkSuccess)
			{
				StopRoll(false);

				if (Bean<CrystalTransportMan>.Instance.CanRollBySpecialColor() == false)
				{
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui_crystal_transport_roll_special_color"));
					return;
				}

				ConfCost cost = Bean<CrystalTransportMan>.Instance.GetCurrentSpecialRollCost();
				if (cost != null)
				{
					bool canOperation = CostOrConditionCheckTool.CheckCostAndCondition(cost);
					if (!canOperation) return;
				}

				// The commit waits for the confirm dialog. Only a finish event with BoolenParam
				// true continues; any other close does nothing.
				Bean<UIMan>.Instance.NavigateShow(new GUICrystalTransportRaffleSpecialConfirm.Cmd(), new UINodeEventListener()
				{
					onNodeFinish = delegate (UINodeEvent e)
					{
						if (e != null && e.BoolenParam)
						{
							ChangeSpecialColorAndCommitSpecial();
						}
					},
				});
			}
		}

		/// <summary>
		/// The flags are locked before the one-second delay, so the buttons stay blocked while the
		/// Orange slots play their effect and turn Red. The Red commit then leads to OnRollRe,
		/// which keeps them locked.
		/// </summary>
		private void ChangeSpecialColorAndCommitSpecial()
		{
			UIBlackboard.Instance.CanMainContentsMenuReturn = false;
			UIBlackboard.Instance.CanCommonCurrencyJumpOut = false;

			DataRoleRun roleCache = Singleton<DataRun>.Instance.role;
			DataCrystalTransportRun runCache = Singleton<DataRun>.Instance.crystalTransportData;
			int total = Bean<CrystalTransportMan>.Instance.sectionTotal;
			CrystalTransportMan.LocalSaveData saveData = Bean<CrystalTransportMan>.Instance.saveData;
			for (int i = 0; i < total; ++i)
			{
				int idx = saveData.turntable[i];
				RaffleColorType colorType = runCache.crystalTransportRollSections[idx];

				if (colorType == RaffleColorType.Orange)
				{
					// Index 5 is used directly, so each section's effect array needs at least six
					// entries.
					sections[i].effect[5].SetActive(true);
				}
			}

			// After one second, the Orange slots are redrawn as Red. This matches how
			// ResetSectionsAddArrow draws them once crystalColor is Red.
			Bean<TimeMan>.Instance.AddWaitTimeAction(1.0f, () => {
				for (int i = 0; i < total; ++i)
				{
					int idx = saveData.turntable[i];
					RaffleColorType colorType = runCache.crystalTransportRollSections[idx];
					if (colorType == RaffleColorType.Orange)
					{
						CarrierSpriteHelp.SetCarrierSprite(sections[i].icon, RaffleColorType.Red);
						CarrierSpriteHelp.SetCarrierBackgroundSprite(sections[i].backgroundSprite, RaffleColorType.Red);
					}
				}

				Bean<CrystalTransportMan>.Instance.CommitCrystalTransportBingoRoll(RaffleColorType.Red);
			}, true);
		}

		public void OnShow()
		{
			// Effects lit by the last roll stay on while the panel remains open. They are cleared
			// only on the first show after OnHide.
			TryClearEffects();

			ResetSectionsAddArrow();

			RefreshBtnsShow();

			LogMan.Log("GUICrystalTransportRaffle OnShow raffleUIOpened: true");
			// ShowResult reads this flag to decide whether to redraw the panel.
			Bean<CrystalTransportMan>.Instance.raffleUIOpened = true;
		}

		public void OnHide()
		{
			needClearEffect = true;

			LogMan.Log("GUICrystalTransportRaffle OnHide raffleUIOpened: false");
			Bean<CrystalTransportMan>.Instance.raffleUIOpened = false;
		}

		private void TryClearEffects()
		{
			if (needClearEffect)
			{
				needClearEffect = false;

				int total = Bean<CrystalTransportMan>.Instance.sectionTotal;
				if ( total == sections.Length)
				{
					for (int i = 0; i < total; ++i)
					{
						int type_total = sections[i].effect.Length;
						for (int j = 0; j < type_total; ++j)
						{
							sections[i].effect[j].SetActiveEx(false);
						}
					}
				}
			}
		}

		private void ResetSectionsAddArrow()
		{
			// 刷新服务器初始数据
			CrystalTransportMan.LocalSaveData saveData = Bean<CrystalTransportMan>.Instance.saveData;
			// -1 means no section is chosen.
			saveData.turntableIndex = -1;
			//运镖的初始贴图也改为读取服务器数据
			DataCrystalTransportRun runCache = Singleton<DataRun>.Instance.crystalTransportData;
			// Builds the roll sections when the list is empty, so the indexing below has data.
			if (runCache.crystalTransportRollSections.Count == 0) Bean<CrystalTransportMan>.Instance.InitTurntable();
			int total = Bean<CrystalTransportMan>.Instance.sectionTotal;
			for (int i = 0; i < total; ++i)
			{
				int idx = saveData.turntable[i];
				RaffleColorType colorType = runCache.crystalTransportRollSections[idx];
				// These comparisons depend on the declared order of RaffleColorType. When the
				// color is Red, Orange slots are drawn Red. Below Special, each slot uses its own
				// color. Any other color hides all icons.
				if (runCache.crystalColor == RaffleColorType.Red)
				{
					if (colorType == RaffleColorType.Orange)
					{
						CarrierSpriteHelp.SetCarrierSprite(sections[i].icon, runCache.crystalColor);
						CarrierSpriteHelp.SetCarrierBackgroundSprite(sections[i].backgroundSprite, runCache.crystalColor);
					}
					else
					{
						CarrierSpriteHelp.SetCarrierSprite(sections[i].icon, colorType);
						CarrierSpriteHelp.SetCarrierBackgroundSprite(sections[i].backgroundSprite, colorType);
					}
					sections[i].icon.SetActiveEx(true);
				}
				else if (runCache.crystalColor < RaffleColorType.Special)
				{
					CarrierSpriteHelp.SetCarrierSprite(sections[i].icon, colorType);
					CarrierSpriteHelp.SetCarrierBackgroundSprite(sections[i].backgroundSprite, colorType);
					sections[i].icon.SetActiveEx(true);
				}
				else
				{
					sections[i].icon.SetActiveEx(false);
				}
			}
			Vector3 angle = Vector3.zero;
			if (saveData.turntableIndex >= 0)
			{
				// Only a non-negative index moves the arrow; otherwise it stays at zero rotation.
				// For example, with 45° sections, index 2 gives -(90 + 22.5) = -112.5°, the center
				// of slot 2.
				angle.z = -(saveData.turntableIndex * sectionAngle + sectionhalfAngle);
			}
			arrowSp.transform.localRotation = Quaternion.Euler(angle);
		}

		private void RefreshBtnsShow()
		{
			VIPMan vipMan = Bean<VIPMan>.Instance;
			int topOpenLevel = vipMan.GetPrivilegeOpenLevel(ConfVIP.PrivilegeType.FACTION_CRYSTAL_TRANSPORT_TOP_ROLL);
			int specialOpenLevel = vipMan.GetPrivilegeOpenLevel(ConfVIP.PrivilegeType.FACTION_CRYSTAL_TRANSPORT_SPECIAL_ROLL);
			bool topOpened = vipMan.GetVIPLevel() >= topOpenLevel;
			bool specialOpened = vipMan.GetVIPLevel() >= specialOpenLevel;
			// Makes the special button visible two levels before it opens. With an open level of
			// 8, it appears from VIP 6, and its cost shows from VIP 8.
			bool specialOpened2 = vipMan.GetVIPLevel() > (specialOpenLevel - 3);

			DataCrystalTransportRun runCache = Singleton<DataRun>.Instance.crystalTransportData;
			// Purple counts as max for the normal and top rolls. The special roll stays allowed
			// until the color is above Purple.
			isMaxQuality = runCache.crystalColor >= RaffleColorType.Purple;
			isSpecialQuality = runCache.crystalColor > RaffleColorType.Purple;

			RefreshBtnCosts();

			btnRaffle.SetDarkenEx(isMaxQuality);
			goRaffleCost.SetActiveEx(!isMaxQuality);

			btnTop.SetDarkenEx(isMaxQuality);
			goTopCost.SetActiveEx(topOpened && !isMaxQuality);

			btnSpecial.SetActiveEx(specialOpened2);
			btnSpecial.SetDarkenEx(isSpecialQuality);
			goSpecialCost.SetActiveEx(specialOpened && !isSpecialQuality);
		}

		private void RefreshBtnCosts()
		{
			DataCrystalTransportRun runCache = Singleton<DataRun>.Instance.crystalTransportData;
			ConfRaffle confRaffle = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);

			int cost = confRaffle.GetCost(runCache.crystalTransportRollCount).cost_count;
			// The label shows free when the cost is 0 or when no roll has been made yet.
			if (cost > 0 && runCache.crystalTransportRollCount != 0)
			{
				labelRaffleFree.SetActiveEx(false);
				labelRaffleCost.SetActiveEx(true);
				labelRaffleCost.SetTextEx(cost);
			}
			else
			{
				labelRaffleFree.SetActiveEx(true);
				labelRaffleCost.SetActiveEx(false);
				labelRaffleFree.SetTextEx(Locale.L("common_cost_free"));
			}

		    labelTopCost.SetTextEx(confRaffle.GetTopCost(runCache.crystalTransportRollCount).cost_count);

		    labelSpecialCost.SetTextEx(confRaffle.GetSpecialCost(runCache.crystalTransportRollCount).cost_count);
		}

		public void AddEvent()
		{
			Bean<CrystalTransportMan>.Instance.OnRollRe += OnRollRe;
			Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTick;
		}

		public void RemoveEvent()
		{
			Bean<CrystalTransportMan>.Instance.OnRollRe -= OnRollRe;
			Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondTick;
		}

		private void OnSecondTick()
		{
			// The tip shows while the current time is before start plus redShipEffectTime, with
			// the remaining time refreshed each second. The factor is scaled to a percentage, so
			// 0.5 shows as 50.
			if (Bean<CrystalTransportMan>.Instance.newestRedShipStartTime + Config.crystaltransportconst.redShipEffectTime > Bean<TimeMan>.Instance.Now)
			{
				specialTip.SetActiveEx(true);
				specialTip.SetTextEx(Locale.L("ui_crystal_transport_raffle_special_tip"
				, Config.crystaltransportconst.special_income_factor * 100f
				, CrystalTransportTool.FormatRedShipEffectLeftTime(Bean<CrystalTransportMan>.Instance.newestRedShipStartTime)));
			}
			else
			{
				specialTip.SetActiveEx(false);
			}
		}

		private void OnRollRe(RaffleColorType resultColor)
		{
			resultColorForSuccessShow = resultColor;

			SetBtnDarken(true);

			int total = Bean<CrystalTransportMan>.Instance.sectionTotal;
			for (int i = 0; i < total; ++i)
			{
				int type_total = sections[i].effect.Length;
				for (int j = 0; j < type_total; ++j)
				{
					sections[i].effect[j].SetActive(false);
				}
			}

			//显示加速的过程
			UIBlackboard.Instance.CanMainContentsMenuReturn = false;
			UIBlackboard.Instance.CanCommonCurrencyJumpOut = false;

			totalDis = positionCurve[positionCurve.length - 1].value;
			// Central difference over ±0.05 s around accelerateTime: the curve's slope where
			// acceleration ends, in turns per second.
			constantSpeed = (positionCurve.Evaluate(accelerateTime + 0.05f) - positionCurve.Evaluate(accelerateTime - 0.05f)) / 0.1f;

			//得到目前的角度 加上 匀读总圈数的角度 再加上 本次旋转的角度 等于 总角度

			CrystalTransportMan.LocalSaveData saveData = Bean<CrystalTransportMan>.Instance.saveData;
			int startIndex = saveData.turntableIndex;
			// With no section chosen yet, the spin starts from slot 0's center.
			if (startIndex < 0)
			{
				startIndex = 0;
			}

			startAngle = startIndex * sectionAngle + sectionhalfAngle;

			int result_index = Bean<CrystalTransportMan>.Instance.GetNewPos();

			float passDistance = totalDis + constantSpeed * constantTime;
			// Fraction of a turn forward from the start slot to the result slot. For example,
			// start 5 and result 2 of 8 give -0.375, which wraps to 0.625, five sections forward.
			float radio = (result_index - startIndex) / (float)Bean<CrystalTransportMan>.Instance.sectionTotal;
			if (radio < 0.0f)
			{
				radio += 1.0f;
			}
			// This makes the total turns (int)passDistance + radio, assuming the curve reaches its
			// last key value at accelerateTime + decelerateTime. Example: totalDis 3, speed 2,
			// constantTime 2 give passDistance 7. Start 0 and result 3 of 8 give radio 0.375, so
			// dynamicConstantTime = 0.375 / 2 + 2 = 2.1875. The total is 2 × 2.1875 + 3 = 7.375
			// turns, ending on slot 3's center.
			dynamicConstantTime = ((int)passDistance + radio - passDistance) / constantSpeed + constantTime;

			passTime = 0.0f;

			runArrow = true;
		}

		/// <summary>
		/// Also tells the owner to darken or restore the center button through
		/// OnSetCenterBtnDarken, when a handler is set.
		/// </summary>
		private void SetBtnDarken(bool darken)
		{
			if (OnSetCenterBtnDarken != null)
			{
				OnSetCenterBtnDarken(darken);
			}
			btnRaffle.SetDarkenEx(darken);
			btnTop.SetDarkenEx(darken);
			btnSpecial.SetDarkenEx(darken);
		}

		private void RefreshCarrierInfoPart()
		{
			// Applies the new data and notifies the owner right away, during the one-second effect
			// wait. ShowResult calls UseNewData again afterwards.
			Bean<CrystalTransportMan>.Instance.UseNewData();

			if (OnRollResultDialogOver != null)
				OnRollResultDialogOver();
		}

		/// <summary>
		/// Ends a roll cycle. It reapplies the new data, reopens both UIBlackboard flags and
		/// restores the buttons. It redraws the panel only when raffleUIOpened is still true.
		/// </summary>
		private void ShowResult()
		{
			Bean<CrystalTransportMan>.Instance.UseNewData();

			UIBlackboard.Instance.CanMainContentsMenuReturn = true;
			UIBlackboard.Instance.CanCommonCurrencyJumpOut = true;

			SetBtnDarken(false);

			if(Bean<CrystalTransportMan>.Instance.raffleUIOpened)
				OnShow();
		}


		/// <summary>
		/// hasTween is true when the success dialog closes and false from the top and special
		/// clicks. Only the true path lights section effects and waits one second before
		/// ShowResult.
		/// </summary>
		private void StopRoll(bool hasTween)
		{
			runArrow = false;

			if (hasTween)
			{
				DataCrystalTransportRun runCache = Singleton<DataRun>.Instance.crystalTransportData;
				int total = Bean<CrystalTransportMan>.Instance.sectionTotal;
				if (runCache.crystalTransportRollSections.Count == 0)
				{
					LogMan.Error("runCache.crystalTransportRollSections.Count = 0");
				}
				for (int i = 0; i < total; ++i)
				{
					CrystalTransportMan.LocalSaveData saveData = Bean<CrystalTransportMan>.Instance.saveData;
					int idx = saveData.turntable[i];

					RaffleColorType colorType = Bean<CrystalTransportMan>.Instance.GetSectionEffectType(idx);

					if (colorType == RaffleColorType.None)
					{
						continue;
					}

					// The effect is chosen by the enum's integer value, and None is skipped above.
					// Each section's effect array must cover every color value returned here.
					sections[i].effect[(int)colorType].SetActive(true);
				}


				if (total > 0)
				{// 有特效表现的话，等特效表现结束了，进入下一轮，下一轮需要的数据是currentState --> ready
					LogMan.Log(string.Format("StopRoll hasTween: {0} 1", hasTween));

					RefreshCarrierInfoPart();

					Bean<TimeMan>.Instance.AddWaitTimeAction(1.0f, ShowResult, true);
				}
				else
				{// 没有特效表现的话，直接改变状态
					LogMan.Log(string.Format("StopRoll hasTween: {0} 2", hasTween));
					ShowResult();
				}
			}
			else
			{
				LogMan.Log(string.Format("StopRoll hasTween: {0} 3", hasTween));
				ShowResult();
			}
		}



		/// <summary>
		/// Uses unscaled time, so the spin ignores Time.timeScale.
		/// </summary>
		private void Update()
		{
			if (runArrow)
			{
				passTime += Time.unscaledDeltaTime;

				//这里的速度由曲线决定
				Vector3 v3Angle = new Vector3(0.0f, 0.0f, -startAngle);

				if (passTime < accelerateTime)
				{
					// Acceleration phase: the rotation follows the curve directly.
					v3Angle.z -= positionCurve.Evaluate(passTime) * 360.0f;
				}
				else if (passTime < accelerateTime + dynamicConstantTime)
				{
					// Constant-speed phase: it continues from the curve value at accelerateTime at
					// constantSpeed turns per second.
					v3Angle.z -= (positionCurve.Evaluate(accelerateTime) + (passTime - accelerateTime) * constantSpeed) * 360.0f;
				}
				else if (passTime < accelerateTime + dynamicConstantTime + decelerateTime)
				{
					// Deceleration phase: the curve is evaluated from accelerateTime onward,
					// shifted by dynamicConstantTime. Both sides equal curve(accelerateTime) +
					// dynamicConstantTime × constantSpeed at the boundary, so the motion stays
					// continuous.
					v3Angle.z -= (dynamicConstantTime * constantSpeed + positionCurve.Evaluate(passTime - dynamicConstantTime)) * 360.0f;
				}
				else
				{
					runArrow = false;

					// The success dialog gets the color from OnRollRe. Closing it in any way calls
					// StopRoll(true).
					Bean<UIMan>.Instance.NavigateShow(new GUICrystalTransportRaffleSuccess.Cmd() { raffleColor = resultColorForSuccessShow }, new UINodeEventListener()
					{
						onNodeFinish = delegate (UINodeEvent e)
						{
							StopRoll(true);
						},
					});

					return;
				}

				arrowSp.transform.localRotation = Quaternion.Euler(v3Angle);
			}
		}
	}
}
