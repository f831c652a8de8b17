/*
 * Shows one troop slot's hero (name, level, stars, equipment, treasure and gem slots, captain
 * grade) and turns clicks on them into windows or server requests. OnInit builds the cloned slot
 * icons and binds the handlers. RefreshSelectedHero then stores the hero, the slot index and
 * TroopDataProvider_ and redraws the pane, with per-slot redraws queued through DelayExecuteTool
 * using closures cached in InitEventHandler. The pane switches between an equipment view and a gem
 * view through ShowEquipments, which reads TroopDataProvider_, so a provider must be set before
 * any toggle or refresh. OnShow subscribes to item pack changes, OnHide removes that subscription,
 * and Lua hooks mirror the main lifecycle calls.
 */
using CALTAVIA.Unity;
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Game
{
    public class GUIHeroTroopInfoPane : GUIView
    {

		// Hero stats
        public UILabel hero_name;
        public UILabel hero_alias_name;
        public UILabel heroLevel;
        public UILabel hero_qualification;
        public UISprite hero_feature;
        public UIHeroStars hero_stars;
        public IndicatorButton indicatorButton;
        public GUIHeroAttrIndicator attr_indicator;

        public GameObject[] equipmentIcons;
        public UIUnifiedIcon[] TreasureSlots;
        public GameObject[] gemIcons;

        public IndicatorEquipment[] IndicatorEquipments;
		  public IndicatorEquipment[] IndicatorTreasures;
        public UINewIndicator[] equipment_indicators;
        public UISprite[] treasure_indicators;
        public GameObject btnToggleDetailInfo;
        public UILabel labelExpandDetail;
        public UISprite iconExpandArrow;
        public GUIButtonItem btnEquipmentResonance;
        public GUIButtonItem btnQuickStrengthen;

        public GameObject btnSelectHero;
        public GUIButtonItem btnFashion;
        public GUIButtonItem btnGem;
        public GUIButtonItem btnEquipment;
        public GUIButtonItem btnOneKeyPutOn;
        public GUIButtonItem btnOneKeyPutOff;

        public Collider heroDisplay;

        public GameObject equipmentRoot;
        public GameObject gemRoot;
        public GameObject gemLock;

        public GameObject quickStrengthenLock;

        public GameObject btnGemResonance;

        public GameObject fashionLock;

		public GUIHeroTroopWearablesGrading wearablesGrading;

		// Captain
		public GameObject captainArea;
		public GameObject btnCaptainGradeInfo;
		public UILabel captainHugeGradeNameLabel;
		public UISprite captainHugeSprite;
		public GameObject captainGradeStar;
		public GameObject[] captainStarFlags;

		public GameObject btnOtherCheckEquip;
		public GameObject btnOtherCheckGem;

		/// <summary>
		/// Filled at runtime: EquipmentSlots by InitView during OnInit, and GemSlots lazily by
		/// InitGemSlots the first time the gem view is shown. GemSlots therefore stays null until
		/// then, and the code that reads it checks for that.
		/// </summary>
		UIUnifiedIcon[] EquipmentSlots;
		UIIconGem[] GemSlots;

		/// <summary>
		/// Holds the selected hero, its troop slot index and the detail toggle. It is readonly, so
		/// IndicatorButton and the cached closures keep reading the same instance.
		/// </summary>
		public readonly HeroTroopDetailInfoModel model = new HeroTroopDetailInfoModel();

		// who is holding the equipments and gems
		public TroopDataProvider TroopDataProvider_ = null;

		// Cached values
		bool IsShowEquipmentButton_ = false;
		/// <summary>
		/// Stored inverted in two flags, one for own data and one for remote data, so each keeps
		/// its own view choice; a false flag means the equipment view. Both reading and writing
		/// dereference TroopDataProvider_, which must be set first.
		/// </summary>
		bool ShowEquipments
		{
			get { return TroopDataProvider_.IsHostData ? !IsShowEquipmentButton_ : !IsRemoteShowEquipButton; }
			set { if ( TroopDataProvider_.IsHostData) IsShowEquipmentButton_ = !value; else IsRemoteShowEquipButton = !value; }
		}

		/// <summary>
		/// Follows the current view: 0 while equipment is shown, 1 while gems are shown. The
		/// one-key checks and requests pass this value to HeroMan.
		/// </summary>
		int OneKeyOpType																					// OneKeyOp dress up : 0, undress : 1
		{
			get { return ShowEquipments ? 0 : 1 ; }
		}
		/// <summary>
		/// Each flag records whether any slot suggests an action. It is reset at the start of a
		/// full refresh and ORed per slot, so the button badge lights if at least one slot needs
		/// it. Equipment and treasure slots share the equip flag.
		/// </summary>
		bool IsEquipButtonHasIndicator = false;
		bool IsGemButtonHasIndicator = false;

		/// <summary>
		/// Built once in InitEventHandler with one closure per slot, and the refresh loops index
		/// into them. The config slot counts must therefore not exceed 4 equipment and 8 gem
		/// entries, and treasures are fixed at 2, or the index throws.
		/// </summary>
		System.Action[] RefreshEquipmentIconAction = null;
		System.Action[] RefreshTreasureIconAction = null;
		System.Action[] RefreshGemIconAction = null;
		bool IsRemoteShowEquipButton = false;
		/// <summary>
		/// Passing true selects the equipment view for remote data and false selects the gem view.
		/// OnShow passes true, so a remote troop opens on equipment every time.
		/// </summary>
		public void SetRemoteCheckEquip(bool checkEquip)
		{
			IsRemoteShowEquipButton = !checkEquip;
		}

		#region UIView
		/// <summary>
		/// Order matters here. On the first call ResetData runs while EquipmentSlots is still null,
		/// so only the treasure icons are cleared. InitView must come before InitEventHandler,
		/// which reads EquipmentSlots.Length.
		/// </summary>
		public void OnInit()
		{
			hero_stars.OnInit ();
			attr_indicator.OnInit ();
			indicatorButton.OnInit (this);
			ResetData ();
			InitView();
			InitEventHandler ();
			LuaExtension.CallLua (this, "OnInit");
		}

		private void InitView()
		{
			btnEquipment.SetSelected (false);
			btnGem.SetSelected (false);
			heroLevel.SetActiveEx (true);
			
			// The first UIUnifiedIcon under equipmentIcons[0] serves as the template and is cloned
			// once under each other holder; SetParent with false keeps the local layout rather
			// than the world position. If no template is found, the array stays full of nulls.
			if (EquipmentSlots == null)
			{
				EquipmentSlots = new UIUnifiedIcon[equipmentIcons.Length];
				UIUnifiedIcon comp = equipmentIcons[0].GetComponentInChildrenEx<UIUnifiedIcon>(ErrorBehaviour.LogError, ErrorBehaviour.LogWarn,false);
				if (comp != null)
				{
					EquipmentSlots[0] = comp;
					for (var i = 1; i< equipmentIcons.Length; ++i)
					{
						var go = GameObject.Instantiate(comp.gameObject);
						go.transform.SetParent(equipmentIcons[i].transform,false);
						EquipmentSlots[i] = go.GetComponentEx<UIUnifiedIcon>(ErrorBehaviour.LogError);
					}
				}
			}
		}

		private void InitGemSlots()
		{
			// Uses the same template-and-clone scheme as equipment and runs only once. It then
			// fills the new icons at once, because gem refreshes queued earlier skipped drawing
			// while GemSlots was null.
			if (GemSlots == null)
			{
				GemSlots = new UIIconGem[gemIcons.Length];
				UIIconGem comp = gemIcons[0].GetComponentInChildrenEx<UIIconGem>(ErrorBehaviour.LogError, ErrorBehaviour.LogWarn, false);
				if (comp != null)
				{
					GemSlots[0] = comp;
					for (var i = 1; i < gemIcons.Length; ++i)
					{
						var go = GameObject.Instantiate(comp.gameObject);
						go.transform.SetParent(gemIcons[i].transform, false);
						GemSlots[i] = go.GetComponentEx<UIIconGem>(ErrorBehaviour.LogError);
					}
				}

				RefreshGemsInfo();
			}

		}
		private void ResetData()
		{
			hero_name.SetTextEx(string.Empty);
			hero_alias_name.SetTextEx(string.Empty);
			heroLevel.SetTextEx(string.Empty);
			hero_qualification.SetTextEx (string.Empty);
			ResetIcon (TreasureSlots);
			ResetIcon (EquipmentSlots);
		}

		private void ResetIcon(UIUnifiedIcon[] icons)
		{
			// A null array gives a length of 0, so nothing is cleared.
			int len = icons != null ? icons.Length : 0;
			for(int i = 0; i < len; ++i)
			{
				var icon = icons[i];
				icon.Clear();
			}
		}

		private void ResetEquipIndicator(IndicatorEquipment[] indicators)
		{
			// SuggestType.None hides all four markers on each indicator.
			var length = indicators.Length;
			for (int i = 0; i < length; ++i) 
			{
				var indicator = indicators [i];
				indicator.Show (ItemMan.SuggestType.None);
			}
		}

		void InitEventHandler()
		{
			// Closure
			if ( RefreshEquipmentIconAction == null)
			{
				RefreshEquipmentIconAction = new System.Action[] 
				{
					()=>RefreshEquipmentIcon(0),
					()=>RefreshEquipmentIcon(1),
					()=>RefreshEquipmentIcon(2),
					()=>RefreshEquipmentIcon(3)
				};
			}

			if ( RefreshTreasureIconAction == null)
			{
				RefreshTreasureIconAction = new System.Action[]
				{
					()=>RefreshTreasureIcon(0),
					()=>RefreshTreasureIcon(1)
				};
			}

			if ( RefreshGemIconAction == null)
			{
				RefreshGemIconAction = new System.Action[] 
				{
					()=>RefreshGemIcon(0),
					()=>RefreshGemIcon(1),
					()=>RefreshGemIcon(2),
					()=>RefreshGemIcon(3),
					()=>RefreshGemIcon(4),
					()=>RefreshGemIcon(5),
					()=>RefreshGemIcon(6),
					()=>RefreshGemIcon(7)
				};
			}
			
			var len = EquipmentSlots.Length;
			for (int i = 0; i < len; ++i)
			{
				// Copied on each iteration because a for loop's variable is shared across
				// iterations; without the copy, every handler would see the final value of i.
				var index = i;
				UIEventUtils.OnClick(equipmentIcons[index], () => OnClickEquipmentIcon(index));
				UIEventUtils.OnHardPress(equipmentIcons[index],() => OnHardPressEquipmentIcon(index));
			}

			len = TreasureSlots.Length;
			for( int i = 0; i < len; ++i)
			{
				var index = i;
				UIEventUtils.OnClick( TreasureSlots[index], () => OnClickTreasureIcon(index));
				UIEventUtils.OnHardPress( TreasureSlots[index], () => OnHardPressTreasureIcon(index));
			}

			for (int i = 0, len_ = gemIcons.Length; i < len_; ++i)
			{
				var index = i;
				UIEventUtils.OnClick(gemIcons[index], () => OnClickGemIcon(index));
			}

			// Every indicator button and the hero display route to OnClickHeroModel, which opens
			// the tab that IndicatorButton.Refresh last chose. The access-limited variants gate
			// each button on its own module.
			UIEventUtils.OnClick(indicatorButton.info, OnClickHeroModel);
			UIEventUtils.OnAccessLimitedClick(indicatorButton.evolve, ModuleName.MODULE_HERO_EVOLVE, OnClickHeroModel);
			UIEventUtils.OnAccessLimitedClick(indicatorButton.skill, ModuleName.MODULE_HERO_SKILL_LEVELUP, OnClickHeroModel);
			UIEventUtils.OnAccessLimitedClick(indicatorButton.levelup, ModuleName.MODULE_HERO_LEVELUP, OnClickHeroModel);
			UIEventUtils.OnAccessLimitedClick(indicatorButton.starUp, ModuleName.MODULE_NAME_HERO_STAR_UP, OnClickHeroModel);
			UIEventUtils.OnAccessLimitedClick(btnFashion, ModuleName.MODULE_NAME_HERO_FASHION, OnClickFashion);
			UIEventUtils.OnClick(heroDisplay, OnClickHeroModel);
			UIEventUtils.OnClick(btnSelectHero, OnClickSelectHero);
			UIEventUtils.OnClick(btnToggleDetailInfo, OnClickToggleDetailInfo);
			UIEventUtils.OnAccessLimitedClick(btnQuickStrengthen, ModuleName.MODULE_EQUIP_STRENGTHEN,OnClickQuickStrengthen);
            UIEventUtils.OnClick(btnEquipmentResonance, OnClickEquipmentResonance);

            UIEventUtils.OnClick(btnGemResonance, OnClickGemResonance);

            UIEventUtils.OnAccessLimitedClick(btnGem, ModuleName.MODULE_NAME_GEM_PACKAGE,OnClickGems);
            UIEventUtils.OnClick(btnEquipment, OnClickEquipments);

			// Both one-key buttons use the put-on module for their access check.
			UIEventUtils.OnAccessLimitedClick(btnOneKeyPutOn, ModuleName.MODULE_NAME_ONE_KEY_PUT_ON, OnClickBtnOnKeyPutOn);
			UIEventUtils.OnAccessLimitedClick(btnOneKeyPutOff, ModuleName.MODULE_NAME_ONE_KEY_PUT_ON, OnClickBtnOnKeyPutOff);

			// These buttons are shown only for remote data, and each toggles between the two views
			// just as btnEquipment and btnGem do.
			UIEventUtils.OnClick(btnOtherCheckEquip, OnClickEquipments);
			UIEventUtils.OnClick(btnOtherCheckGem, OnClickGems);

			// Captain
			UIEventUtils.OnClick(btnCaptainGradeInfo, OnClickCaptainInfo);
		}

		public void EnableOperatables(bool enabled)
		{
			// The hero display's click is cleared and rebound only when enabled, so on remote data
			// the model cannot be clicked. SetActive(true) runs IndicatorButton.Refresh, which
			// reads model.DataHero.
			UIEventUtils.ResetOnClick(heroDisplay);
			if (enabled)
			{
				UIEventUtils.OnClick(heroDisplay, OnClickHeroModel);
			}
			indicatorButton.SetActive(enabled);
			btnToggleDetailInfo.SetActiveEx(enabled);
			btnEquipmentResonance.SetActiveEx(enabled);
			btnQuickStrengthen.SetActiveEx(enabled);
			btnEquipment.SetActiveEx(enabled);
			btnGem.SetActiveEx(enabled);
			btnGemResonance.SetActiveEx(enabled);
		}

		void OnClickToggleDetailInfo()
		{
			// The visible change comes from RefreshHeroDetailPane, which sends Detail or Simple
			// mode depending on this flag.
			model.IsShowDetail = !model.IsShowDetail;
			RefreshExpandButton();
			RefreshHeroDetailPane();
		}

		public void OnShow()
		{
			attr_indicator.OnShow();
			ResetEquipIndicator (IndicatorEquipments);
			ResetEquipIndicator (IndicatorTreasures);

			// Resets only the remote view to equipment. The host flag is not reset, so own troops
			// keep the last chosen view across hide and show.
			SetRemoteCheckEquip(true);
			var itemMan = Bean<ItemMan>.Instance;
			// Paired with the removal in OnHide. A second OnShow without an OnHide in between
			// would add the handler twice and run each refresh twice.
			itemMan.OnItemPackChanged += RefreshEquipSlots;
            LuaExtension.CallLua(this, "OnShow");
        }

		public void OnHide()
		{
			var itemMan = Bean<ItemMan>.Instance;
			itemMan.OnItemPackChanged -= RefreshEquipSlots;
			attr_indicator.OnHide();
			// GemSlots exists only if the gem view was opened at least once.
			if (GemSlots != null)
			{
				for (int i = 0; i < GemSlots.Length; ++i)
				{
					GemSlots[i].OnHide();
				}
			}

            LuaExtension.CallLua(this, "OnHide");
        }

		/// <summary>
		/// Stops the looping quality glow on equipment and treasure icons, and the quick-strengthen
		/// success effect, as hiding starts.
		/// </summary>
		public void OnHideStart()
		{
			HideEffects(TreasureSlots, GfxEffectType.ItemLightLoopQ6);
			HideEffects(EquipmentSlots, GfxEffectType.ItemLightLoopQ6);
            Singleton<GfxEffectMan>.Instance.HideGfx(GfxEffectType.QuickStrengthenSuccess);
        }
			
		void HideEffects(UIUnifiedIcon[] objs, GfxEffectType type)
		{
			int len = objs != null ? objs.Length : 0;
			for (int i = 0; i < len; ++i)
			{
				var icon = objs[i];
				icon.EffectManager.Hide(type);
			}
		}
		#endregion

		#region Equipment Slots

		public void OnClickEquipmentIcon(int index)
		{
            // Only own heroes react. The click is also ignored while the pane is inactive or while
            // the equipment develop command is active.
            if (!Bean<HeroMan>.Instance.IsHostHeroData) return;
            if (!this.GetActiveSelfEx() || Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdEquipmentDevelop))
				return;

			// GetPosIndex maps the hero's troop slot plus the local slot index to the position key
			// used by EquipmentMan. An empty position opens the selection window filtered by the
			// hero's level, and a filled one opens that item's info.
			var posIndex = Bean<EquipmentMan>.Instance.GetPosIndex (model.HeroIndex, index);
			if (!Bean<EquipmentMan>.Instance.IsEquippedOnPos ( posIndex ) )
			{
				EquipmentTool.OpenSelectEquipmentWindow( model.DataHero.level, posIndex );
			}
			else
			{
				// show equipment detail
				var equipmentUuid = Bean<EquipmentMan>.Instance.GetEquipmentOfPos( posIndex);
				EquipmentTool.OpenEquipmentInfoFromHeroTroop(equipmentUuid);
			}

			// Runs only after a window has been opened; the early returns above skip it.
			GUIHeroTroop.SaveAllAttributes();
		}

		public void OnHardPressEquipmentIcon(int index)
		{
            if (!Bean<HeroMan>.Instance.IsHostHeroData) return;
            if (!this.GetActiveSelfEx())
				return;

			// 如果装备强化界面已经打开，不再打开强化界面
			var window = Bean<UIMan>.Instance.GetWindow<GUIEquipmentDevelop>(WindowID.WinEquipmentDevelop);
			if (window != null && window.IsVisible)
				return;

			var posIndex = Bean<EquipmentMan>.Instance.GetPosIndex (model.HeroIndex, index);
			if (Bean<EquipmentMan>.Instance.IsEquippedOnPos( posIndex ))
			{
				var equipmentUuid = Bean<EquipmentMan>.Instance.GetEquipmentOfPos( posIndex );
				EquipmentTool.OpenEquipmentStrengthen(equipmentUuid);
			} 
			else
			{
				// A hard press on an empty position does nothing, not even SaveAllAttributes.
				return;
			}

			GUIHeroTroop.SaveAllAttributes();
		}
		#endregion

		#region Treasures Slots

		public void OnClickTreasureIcon(int index)
		{
            if (!Bean<HeroMan>.Instance.IsHostHeroData) return;
            if (!this.GetActiveSelfEx() || Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdTreasureDevelop))
				return;

			// Same flow as equipment clicks, but it uses TreasureMan's positions and also passes
			// posIndex to the info window.
			var posIndex = Bean<TreasureMan>.Instance.GetPosIndex( model.HeroIndex, index);
			if (!Bean<TreasureMan>.Instance.IsEquippedOnPos(posIndex))
			{
				TreasureTool.OpenSelectTreasureWindow( model.DataHero.level, posIndex );
			}
			else
			{
				// show treasure detail
				var treasureDataUuid = Bean<TreasureMan>.Instance.GetDataTreasureOnPos( posIndex );
                TreasureTool.OpenTreasureInfoFromHeroTroop(treasureDataUuid,posIndex);
			}

			GUIHeroTroop.SaveAllAttributes();
		}

		public void OnHardPressTreasureIcon(int index)
		{
            if (!Bean<HeroMan>.Instance.IsHostHeroData) return;
            if (!this.GetActiveSelfEx())
				return;

			// 如果宝物强化界面已经打开，不再打开强化界面
			var window = Bean<UIMan>.Instance.GetWindow<GUITreasureDevelop>(WindowID.WinTreasureDevelop);
			if (window != null && window.IsVisible)
				return;

			var posIndex = Bean<TreasureMan>.Instance.GetPosIndex(model.HeroIndex, index);
			if (Bean<TreasureMan>.Instance.IsEquippedOnPos(posIndex))
			{
				var dataUuid = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(posIndex);
				TreasureTool.OpenTreasureStrengthen(dataUuid);
			}
			else
			{
				return;
			}

			GUIHeroTroop.SaveAllAttributes();
		}
		#endregion

		#region Gem slots

		public void OnClickGemIcon(int index)
		{
            if (!Bean<HeroMan>.Instance.IsHostHeroData) return;
            var posIndex = Bean<ItemGemMan>.Instance.GetPosIndex(model.HeroIndex, index);

			if ( Bean<ItemGemMan>.Instance.IsEquippedOnPos(posIndex))
			{
				// show Gem detail
				var dataItemGem = Bean<ItemGemMan>.Instance.GetDataItemGem(Bean<ItemGemMan>.Instance.GetGemOfPos( posIndex));
				GemTool.OpenGemInfoFromHeroTroop(dataItemGem, posIndex, model.DataHero.uuid);
			}
			else
			{
				// An empty slot is gated on the host main hero's level. For example, at main level
				// 20 a slot that needs 30 shows the unlock message with 30 and opens nothing.
				int level = Bean<HeroMan>.Instance.GetMain().level;
				int needLevel = Bean<ItemGemMan>.Instance.GetGemSlotUnlockMainHeroLevel(index);
				if (level < needLevel)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.slot.unlock.main.hero.level", needLevel));
					return;
				}

				// The callback commits only when a gem was picked (o is non-null), using the
				// posIndex and hero uuid captured now. SaveAllAttributes below runs when the
				// chooser opens, not after the commit.
				GemTool.OpenGemChoose(model.HeroIndex, index, o =>
				{
					if (o != null)
					{
						Bean<ItemGemMan>.Instance.CommitPutOnGem(o.uuid, posIndex, model.DataHero.uuid);
					}
				});
			}

			GUIHeroTroop.SaveAllAttributes();
		}
		#endregion

		public void OnClickQuickStrengthen()
		{
			EquipmentTool.QuickStengthenHero(model.HeroIndex);
			GUIHeroTroop.SaveAllAttributes();
		}

		void OnClickEquipmentResonance()
		{
			// Blocked only when neither equipment nor treasure resonance can open; either one is
			// enough to navigate.
			if (!Bean<EquipmentMan>.Instance.CanEquipmentResonanceOpen(model.HeroIndex) && !Bean<TreasureMan>.Instance.CanTreasureResonanceOpen(model.HeroIndex))
			{
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.resonance.activation.tip"));
				return;
			}

			var cmd = new GUIResonance.Cmd
			{
				indexPos = model.HeroIndex
			};

			Bean<UIMan>.Instance.NavigateShow( cmd);
		}

        void OnClickGemResonance()
        {
            // Returning inside the using block on an empty list also skips SaveAllAttributes; the
            // list is disposed on both paths.
            using (var list = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(model.HeroIndex, false))
            {
                if (list.Count == 0)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.resonance.no.equiped"));
                    return;
                }

                var cmd = new GUIGemResonance.Cmd
                {
                    troopIndex = model.HeroIndex
                };

                Bean<UIMan>.Instance.NavigateShow(cmd);
            }

            GUIHeroTroop.SaveAllAttributes();
        }

		private void OnClickFashion()
		{
			HeroTool.OpenHeroFashion(GUIHeroFashion.OpenArgs.Default);
		}

		void OnClickSelectHero()
		{
			HeroTool.OpenHeroSelectList(model.HeroIndex);
			GUIHeroTroop.SaveAllAttributes();
		}

		void OnClickEquipments()
		{
			// Flips the flag for whichever data kind is active, then RefreshEquipmentState swaps
			// the roots and buttons. OnClickGems does exactly the same, so either button toggles
			// the view.
			ShowEquipments = !ShowEquipments;
			RefreshEquipmentState();
		}

		public void OnClickGems()
		{
			ShowEquipments = !ShowEquipments;
			RefreshEquipmentState();
		}

		/// <summary>

		/// 一键穿戴
		/// </summary>
		public  void OnClickBtnOnKeyPutOn()
		{
			if (IsOneKeyPutOnAvailable())
			{
				List<long> canPutOnUuids;
				string msg;
				// On success, msg may still be non-null and is shown as a normal notice before the
				// request is sent. On failure, msg is shown as an error. The uuid list and the op
				// type both come from the current view.
				if (Bean<HeroMan>.Instance.GetCanHeroOneKeyPutOn(model.DataHero, model.HeroIndex, TroopDataProvider_, OneKeyOpType,out canPutOnUuids,out msg))
				{
					GUIHeroTroop.SaveAllAttributes();

					if (msg != null)
						UIUtils.ShowSystemNormalMessage(msg);

					// 发送请求
					Bean<HeroMan>.Instance.CommitOneKeyPutOn(model.DataHero, canPutOnUuids, OneKeyOpType);
				}
				else
				{
					UIUtils.ShowSystemErrorMessage(msg);
				}
			}
		}

		/// <summary>

		/// 一键脱卸
		/// </summary>
		public  void OnClickBtnOnKeyPutOff()
		{
			if (IsOneKeyPutOffAvailable())
			{
				GUIHeroTroop.SaveAllAttributes();

				// 发送请求
				Bean<HeroMan>.Instance.CommitOneKeyPutOff(model.DataHero, OneKeyOpType);
			}

		}

        private void OnClickCaptainInfo()
        {
			// Only own data opens captain info; for remote heroes RefreshCaptainGradeInfo also
			// disables the button.
			if (TroopDataProvider_ != null && TroopDataProvider_.IsHostData && model.DataHero != null)
			{
				var dataCap = Bean<CaptainMan>.Instance.GetDataCaptain(model.DataHero.cfgId);
				if (dataCap != null)
					CaptainUITool.OpenCaptainInfo(dataCap);
			}
        }

		/// <summary>
		/// 是否需要显示一键穿戴按钮
		/// </summary>
		/// <returns></returns>
		private bool IsOneKeyPutOnAvailable()
		{
			if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ONE_KEY_PUT_ON))
				return false;

			if (Bean<HeroMan>.Instance.IsHeroNeedOneKeyPutOn(model.DataHero, model.HeroIndex, TroopDataProvider_, OneKeyOpType))
				return true;

			return false;
		}

		/// <summary>
		/// 是否需要显示一键脱卸按钮
		/// </summary>
		/// <returns></returns>
		private bool IsOneKeyPutOffAvailable()
		{
			// Uses the same HeroMan test as IsOneKeyPutOnAvailable, inverted. With the module
			// unlocked and the same inputs, exactly one of the two buttons is shown; with it
			// locked, both are hidden.
			if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ONE_KEY_PUT_ON))
				return false;

			if (!Bean<HeroMan>.Instance.IsHeroNeedOneKeyPutOn(model.DataHero, model.HeroIndex, TroopDataProvider_, OneKeyOpType))
				return true;

			return false;
		}

		void RefreshEquipmentState()
		{
			// Gem slots are created only when the gem view is first needed.
			gemRoot.SetActiveEx(!ShowEquipments);
			if(!ShowEquipments)
				InitGemSlots();
			equipmentRoot.SetActiveEx(ShowEquipments);

			// For own data, the equipment and gem buttons are shown as the switch to the other
			// view, and the one-key pair is filtered by availability. Remote data hides every
			// operation button and shows btnOtherCheckEquip in the gem view and btnOtherCheckGem
			// in the equipment view.
			if (TroopDataProvider_.IsHostData)
			{
				btnQuickStrengthen.SetActiveEx(ShowEquipments);
				quickStrengthenLock.SetActiveEx(!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_EQUIP_STRENGTHEN));
				btnEquipmentResonance.SetActiveEx(ShowEquipments);
                btnGemResonance.SetActiveEx(!ShowEquipments);

                btnEquipment.SetActiveEx( !ShowEquipments );
				btnGem.SetActiveEx( ShowEquipments );
				btnOneKeyPutOn.SetActiveEx(IsOneKeyPutOnAvailable());
				btnOneKeyPutOff.SetActiveEx(IsOneKeyPutOffAvailable());

				btnOtherCheckEquip.SetActiveEx(false);
				btnOtherCheckGem.SetActiveEx(false);
			}
			else
			{
				btnEquipment.SetActiveEx(false);
				btnOneKeyPutOn.SetActiveEx(false);
				btnOneKeyPutOff.SetActiveEx(false);
				btnGem.SetActiveEx(false);
				btnQuickStrengthen.SetActiveEx(false);
				btnEquipmentResonance.SetActiveEx(false);
                btnGemResonance.SetActiveEx(false);

				btnOtherCheckEquip.SetActiveEx(!ShowEquipments);
				btnOtherCheckGem.SetActiveEx(ShowEquipments);
			}

			// This component is optional. It receives the view flag so it scores either equipment
			// or gems.
			if (wearablesGrading != null) wearablesGrading.Setup(TroopDataProvider_, model.HeroIndex, ShowEquipments);

		}

		void OnClickShowMagicStone()
		{
		}

		public void OnClickHeroModel()
		{
			if (model.DataHero != null)
			{
				// Tab and SkillIndex are the last result of IndicatorButton.Refresh, so the info
				// window opens on the suggested action.
				var tab = indicatorButton.Tab;
				var skillIndex = indicatorButton.SkillIndex;
				HeroTool.OpenHeroInfo(model.DataHero, tab, GUIHeroInfo.HeroSequence.Troop, model.HeroIndex,skillIndex);
		        GUIHeroTroop.SaveAllAttributes();
			}
		}

		public void RefreshSelectedHero(DataHero selectedHero, int index, TroopDataProvider troopDataProvider)
		{
            var mainId = selectedHero.IsMainHero;
			// The change-hero button appears only for local non-main heroes, and the fashion
			// button only for the local main hero.
			btnSelectHero.SetActiveEx( !mainId && selectedHero.IsLocal);
			btnFashion.SetActiveEx( mainId && selectedHero.IsLocal);
			btnFashion.btnNewIndicator.SetActiveEx(Bean<HeroFashionMan>.Instance.NumOfIndicator > 0);
			fashionLock.SetActiveEx(!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_FASHION));
			hero_stars.SetStarsNew(selectedHero.Star);
			// Order matters: the model and TroopDataProvider_ must be set before
			// EnableOperatables, whose indicator refresh reads model.DataHero, and before
			// RefreshEquipmentState, which reads ShowEquipments through the provider.
			model.HeroIndex = index;
			model.DataHero = selectedHero;
			TroopDataProvider_ = troopDataProvider;
			EnableOperatables(troopDataProvider.IsHostData);
			RefreshSelectedHeroImpl(false);
			RefreshExpandButton();
			RefreshEquipmentState();
			RefreshCaptainGradeInfo();

			LuaExtension.CallLua(this, "RefreshSelectedHero", selectedHero, index, troopDataProvider);
        }

		void RefreshEquipSlots()
		{
			// Runs as the ItemMan.OnItemPackChanged handler while the pane is shown, and re-queues
			// every equipment, treasure and gem slot.
			RefreshEquipmentInfo();
			RefreshGemsInfo();
		}

		void RefreshSelectedHeroImpl(bool forceRefresh = false)
		{
			// cond
			if (model.DataHero == null)
			{
				// With no hero in the slot, a module id is built by adding the slot index to 190
				// (slot 2 gives 192). The prompt is shown when that module reports unlocked, and
				// nothing else is refreshed.
				var moduleName = (ModuleName)(190 + model.HeroIndex);
				if (Bean<ModuleMan>.Instance.IsModuleUnlocked(moduleName))
				{
					string message = Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(moduleName, true);
					UIUtils.ShowSystemErrorMessage(message);
				}
				return;
			}
			var hero = model.DataHero;
			var bHost = Bean<HeroMan>.Instance.IsHostHeroData;
			// when viewing remote player's main hero
			if (!bHost && hero.IsMainHero)
			{
				// A remote player's main hero goes through the RemotePlayerDataHero overload.
				// Other heroes use the regular overload with forceRefresh and also set the
				// quick-strengthen badge to 1 or 0.
				HeroSceneModel.ShowHero(hero as RemotePlayerDataHero);
			}
			else
			{
				HeroSceneModel.ShowHero(hero, false, forceRefresh);

				// Update Quick strengthen button
				var QuickStrengthenState = EquipmentTool.CanQuickStrengthen(model.HeroIndex) ? 1 : 0;
				btnQuickStrengthen.btnNewIndicator.SetNum(QuickStrengthenState);
			}

			hero_name.SetTextEx( hero.NameColoredWithGrade);
			hero_alias_name.SetTextEx( hero.Conf.AliasName );
			hero_feature.SetSpriteEx( hero.Conf.feature_icon_sprite );
			hero_qualification.SetTextEx(hero.Qualification);
			indicatorButton.Refresh();
			RefreshHeroDetailPane();
			RefreshEquipmentInfo();
			RefreshGemsInfo();

			// HERO_LEVEL
			var mainHero = bHost ? Bean<HeroMan>.Instance.GetMain():Bean<HeroMan>.Instance.RemoteHeroData.GetMainHero();
			var mainLevel = mainHero.level;
			var heroLevel = hero.level;
			var levelStr = hero.IsMainHero ? string.Format("{0}", mainLevel.ToString()) : string.Format("{0}/{1}", heroLevel.ToString(), mainLevel.ToString());
			this.heroLevel.SetTextEx(levelStr);
		}

		/// <summary>
		/// 重新刷新传奇武器模型(传奇武器附魔成功后)
		/// </summary>
		public void RefreshHeroModelBySuperWeapon()
		{
			// cond
			if (model.DataHero == null || !model.DataHero.IsLocal)
			{ return; }

			// 刷新主角模型
			RefreshSelectedHeroImpl(true);

			if (model.DataHero.IsMainHero)
			{
				// 刷新城内主角
				HeroTool.RefreshCityHeroSkin();
			}
		}

		void RefreshGemsInfo()
		{
			IsGemButtonHasIndicator = false;
			// Queues one cached closure per gem slot under the HeroTroop tag. The draws happen
			// later, so the badge flag reset here becomes final only after all of them have run.
			for (int i = 0, len = Config.itemgemconst.hero_max_slots; i < len; ++i)
			{
				DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroTroop, RefreshGemIconAction[i], true);
			}
			gemLock.SetActiveEx(!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_PACKAGE));
		}

		void RefreshGemIcon(int i)
		{
			// The badge is computed before the GemSlots check, so the gem button badge updates
			// even when the gem view has never been opened. Slot suggestions are fetched only for
			// local heroes.
			var dataGem = TroopDataProvider_.FindGemAt(model.HeroIndex, i);
			// Get suggest
			ItemMan.SuggestType suggestType = ItemMan.SuggestType.None;
			bool bLocal = model.DataHero.IsLocal;
			if (bLocal)
				suggestType = Bean<ItemGemMan>.Instance.GetSlotSuggest(model.HeroIndex, i);


			// Gem Button Indicator

			if (!IsGemButtonHasIndicator)
			{
				IsGemButtonHasIndicator |= Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_PACKAGE) && suggestType != ItemMan.SuggestType.None;
				btnGem.btnNewIndicator.SetActiveEx(IsGemButtonHasIndicator);
			}

			if (GemSlots == null)
				return;

			// A slot is drawn locked when its unlock level is above the owning main hero's level.
			// For example, an unlock level of 40 with a level 35 main hero passes 40; otherwise 0
			// is passed.
			var playerLevel = model.DataHero.IsLocal ? Bean<HeroMan>.Instance.GetMain().level : TroopDataProvider_.GetMainHero().level;
			var iconGem = GemSlots[i];
			var lockLevel = Bean<ItemGemMan>.Instance.GetGemSlotUnlockMainHeroLevel(i);
			var isLockLevel = lockLevel > playerLevel;

			if (bLocal)
			{
				iconGem.SetGemData(dataGem, isLockLevel ? lockLevel : 0, TroopDataProvider_, model.HeroIndex, i);
			}
			else
			{
				iconGem.SetGemData(dataGem, isLockLevel ? lockLevel : 0, TroopDataProvider_, model.HeroIndex, i);
			}
			iconGem.SetIndicator(suggestType);
		}

		void RefreshEquipmentInfo()
		{
			IsEquipButtonHasIndicator = false;
			// Same scheme as the gems: the equipment count comes from config, and the treasure
			// slots are fixed at two.
			for (int i = 0, len = Config.equipconst.equipment_count_per_hero_pos; i < len; ++i)
			{
				DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroTroop, RefreshEquipmentIconAction[i], true);
			}

			for (int i = 0; i < 2; ++i)
			{
				DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroTroop, RefreshTreasureIconAction[i],true);
			}
		}

		void RefreshEquipmentIcon(int i)
		{
			var slot = EquipmentSlots[i];
			slot.Params.HasInfoDialog = false;

			// equipment
			var dataEquipment = TroopDataProvider_.FindEquipmentAt(model.HeroIndex, i);
			bool hasEquipment = dataEquipment != null;
			if (hasEquipment)
			{
				// CountDisplayMode is set before each SetCount: Level for the first count
				// (strengthen level), then Rank for the second (refine level). Swapping these
				// steps changes the mode in effect at each call.
				slot.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
				slot.Show(dataEquipment)
					.SetName(dataEquipment.ShowNameWithColor, UIUnifiedIcon.Kth._1)
					.SetCount(dataEquipment.StrengthenLevel, UIUnifiedIcon.Kth._1)
					.SetAllTextsAlpha(1f);

				slot.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Rank;
				slot.SetCount(dataEquipment.RefineLevel, UIUnifiedIcon.Kth._2);

				slot.EffectManager.TryShow(GfxEffectType.ItemLightLoopQ6,dataEquipment.Conf);
			}
			else
			{
				// An empty slot is cleared, its texts are made fully transparent and its glow is
				// hidden.
				slot.Clear();
				slot.SetAllTextsAlpha(0f);

				slot.EffectManager.Hide(GfxEffectType.ItemLightLoopQ6);
			}

			if (IndicatorEquipments != null && i < IndicatorEquipments.Length)
			{
				// Remote data never gets suggestions, so its markers stay hidden.
				var suggestType = Bean<HeroMan>.Instance.IsHostHeroData ? Bean<EquipmentMan>.Instance.GetEquipmentSuggestType( model.HeroIndex, i) : ItemMan.SuggestType.None ;
				IndicatorEquipments [i].Show (suggestType);

				if (!IsEquipButtonHasIndicator)
				{
					IsEquipButtonHasIndicator |= suggestType != ItemMan.SuggestType.None;
					btnEquipment.btnNewIndicator.SetActiveEx(IsEquipButtonHasIndicator);
				}
			}
		}

   	   void RefreshTreasureIcon(int i)
	   {
		   var slot = TreasureSlots[i];
		   slot.Params.HasInfoDialog = false;

		   // Treasure			   
		   var dataTreasure = TroopDataProvider_.FindTreasureAt(model.HeroIndex, i);
 		   if (dataTreasure != null)
		   {
			   slot.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Level;
			   slot.Show(dataTreasure)
				   .SetName(dataTreasure.NameWithColor, UIUnifiedIcon.Kth._1)
				   .SetCount(dataTreasure.StrengthenLevel, UIUnifiedIcon.Kth._1)
				   .SetAllTextsAlpha(1f);

			   slot.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Rank;
			   slot.SetCount(dataTreasure.RefineLevel, UIUnifiedIcon.Kth._2);

			   slot.EffectManager.TryShow(GfxEffectType.ItemLightLoopQ6,dataTreasure.Conf);
		   }
		   else
		   {
			   slot.Clear();
			   slot.SetAllTextsAlpha(0f);

			   slot.EffectManager.Hide(GfxEffectType.ItemLightLoopQ6);
		   }
		  
			if (IndicatorTreasures != null && i < IndicatorTreasures.Length)
			{
				// Treasure suggestions feed the same equip button flag as the equipment slots.
				var suggestType = Bean<HeroMan>.Instance.IsHostHeroData ? Bean<TreasureMan>.Instance.GetTreasureSuggestType(model.HeroIndex, i) : ItemMan.SuggestType.None;
				IndicatorTreasures[i].Show(suggestType);

				if (!IsEquipButtonHasIndicator)
				{
					IsEquipButtonHasIndicator |= suggestType != ItemMan.SuggestType.None;
					btnEquipment.btnNewIndicator.SetActiveEx(IsEquipButtonHasIndicator);
				}
			}
		}

        // 刷新角色面板
        public void RefreshHeroDetailPane()
		{
			var uiMan = Bean<UIMan>.Instance;
			// Pushes the mode, the hero and the click-zone permission into the detail pane's
			// command; the click zone is enabled only for own data.
			uiMan.UpdateCmd<GUIHeroDetailInfoPane.Cmd>(CmdID.CmdHeroInfoDetailOnTroop, cmd =>
			{
				cmd.mode = model.IsShowDetail ? GUIHeroDetailInfoPane.Mode.Detail : GUIHeroDetailInfoPane.Mode.Simple;
				cmd.hero = model.DataHero;
				cmd.enableClickZone = TroopDataProvider_.IsHostData;
			});
		}

        /// <summary>
        /// 刷新队长阶层信息
        /// </summary>
	    private void RefreshCaptainGradeInfo()
	    {
		    // Hidden first, so any path that does not qualify leaves it hidden. An own hero needs
		    // the captain module unlocked and captain data, and its grade comes from that data. A
		    // remote hero only needs a captainable hero id; its grade comes from the hero data and
		    // the info button is disabled.
		    captainArea.SetActiveEx(false);
	        if (TroopDataProvider_ != null && model != null && model.DataHero != null)
			{
				var showCaptainInfo = false;
				var captainGrade = 0;
				if (TroopDataProvider_.IsHostData)
				{
					// 是本人(直接从Data中取)
					var dataCap = Bean<CaptainMan>.Instance.GetDataCaptain(model.DataHero.cfgId);
					if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CAPTAIN) && dataCap != null)
					{
						showCaptainInfo = true;
						captainGrade = dataCap.grade;
						captainArea.SetActiveEx(true);
						btnCaptainGradeInfo.SetButtonEnabledEx(true);
					}
				}
				else
				{
					// 别人(根据数据中带的Grade值转换)
					if (Bean<CaptainMan>.Instance.IsHeroIdCaptainable(model.DataHero.cfgId))
					{
						showCaptainInfo = true;
						captainArea.SetActiveEx(true);
						captainGrade = model.DataHero.CaptainGrade;
						btnCaptainGradeInfo.SetButtonEnabledEx(false);
					}
				}
				
				if (showCaptainInfo)
				{
					var star = 1;
					var hugeGrade = 1;
					FFVector3 color;
					// Converts the grade into a name, a color, a major grade and a star count. For
					// example, a star count of 3 with five flags lights flags 0 to 2.
					string hugeGradeName = Bean<CaptainMan>.Instance.GetHugeGradeName(captainGrade, out color, out hugeGrade, out star);
					captainHugeGradeNameLabel.SetTextEx(hugeGradeName);
					if (captainHugeSprite != null) captainHugeSprite.color = new Color(color.x, color.y, color.z, 1f);

					UIStatus.SetStatus(captainGradeStar, hugeGrade.ToString()); // 模糊显示几星
					if (captainStarFlags != null)
					{
						for (int i = 0, len = captainStarFlags.Length; i < len; ++i)
						{
							captainStarFlags[i].SetActiveEx(i < star); // 几个亮
						}
					}
				}
			}
	    }

	    void RefreshExpandButton()
		{
		}

		// 装备或魔法石快速强化成功后，装备或魔法石显示动效
		public void PlayEquipmentQuickStrengthenSuccessEffect( List<int> strengthened_indices)
		{
            // Does nothing before InitView has built the slots or when the list is null, and skips
            // any index outside the slot range.
            if (EquipmentSlots == null) return;

            var length = strengthened_indices != null ? strengthened_indices.Count : 0;

            for (var i = 0; i < length; ++i)
            {
                var strengthened_index = strengthened_indices[i];
                if (strengthened_index < 0 || strengthened_index >= EquipmentSlots.Length)
                    continue;
                var icon = EquipmentSlots[strengthened_index];
                icon.EffectManager.Show(GfxEffectType.QuickStrengthenSuccess, startAgain: false);
            }
        }

		public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Adds the gem icon's bundle loads to operations so they can finish before the pane is
            // shown.
            UIIconGem.PreloadBeforeShow(operations);
        }

        #region 新手引导相关

        /// <summary>
        /// 填充升级属性加成的"旧值" (使用一件装备前)
        /// </summary>
        public void FillHeroInfoWithOldData(TroopModifyAttrTracker tracker, int troopIndex)
        {
            var wnd = Bean<UIMan>.Instance.GetWindow<GUIHeroDetailInfoPane>(WindowID.WinHeroInfoDetail);
            if (wnd != null)
                wnd.FillHeroInfoWithOldData(tracker, troopIndex);

			// Shows the score the tracker stored for the current view.
			var score = ShowEquipments ? tracker.gradingInfos.equipmentsScore : tracker.gradingInfos.gemsScore;
			wearablesGrading.LabelScore.SetTextEx(score);

            LuaExtension.CallLua(this, "FillHeroInfoWithOldData", tracker, troopIndex);
        }

        /// <summary>
        /// 填充升级属性加成的"新值" (使用一件装备后)
        /// </summary>
        public void FillHeroInfoWithNewData(TroopModifyAttrTracker tracker, int troopIndex)
        {
            var wnd = Bean<UIMan>.Instance.GetWindow<GUIHeroDetailInfoPane>(WindowID.WinHeroInfoDetail);
            if (wnd != null)
                wnd.FillHeroInfoWithNewData(tracker, troopIndex);

            var wmann = Bean<WearablesGradingMan>.Instance;
            var dp = SelfTroopDataProvider.Default;
			// Recalculates the score from own data, and updates and shakes the label only if it
			// differs from the tracker's old value. Because && binds tighter than ||, each side
			// pairs a view with its own score.
			var newGradingScore = ShowEquipments ? wmann.CalcEquipmentsScore(dp, troopIndex) : wmann.CalcGemsScore(dp, troopIndex);
			if (ShowEquipments && newGradingScore != tracker.gradingInfos.equipmentsScore || !ShowEquipments && newGradingScore != tracker.gradingInfos.gemsScore)
			{
				wearablesGrading.LabelScore.SetTextEx(newGradingScore);
				GUIFlyAttrWnd.ShakeLabel(wearablesGrading.LabelScore, 0f);
			}
        }



		/// <summary>
		/// Looks up tutorial targets by alias. Slot aliases take a 1-based param (1 gives slot 0),
		/// and a missing or out-of-range slot falls through to null.
		/// </summary>
		public GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickHeroInfoPanelModel")
			{
				return heroDisplay != null ? heroDisplay.gameObject : null;
			}
			if (buttonAlias == "ClickBtnChangeHero")
			{
				return btnSelectHero;
			}
			if (buttonAlias == "ClickBtnGem")
			{
				return btnGem != null ? btnGem.gameObject : null;
			}
			if (buttonAlias == "ClickBtnQuickStrengthen")
			{
				return btnQuickStrengthen != null ? btnQuickStrengthen.gameObject : null;
			}
			if (buttonAlias == "ClickEquipmentIcon")
			{
				var index = param - 1;
				if(index >= 0 && equipmentIcons != null && equipmentIcons.Length > index && equipmentIcons[index] != null)
				return equipmentIcons[index];
			}
			if (buttonAlias == "ClickTreasureIcon")
			{
				var index = param-1;
				if (index >= 0 && TreasureSlots != null && TreasureSlots.Length > index && TreasureSlots[index] != null)
				return TreasureSlots[index].gameObject;
			}
			if (buttonAlias == "ClickGemSlot")
			{
				var index = param-1;
				if (index >= 0 && gemIcons != null && gemIcons.Length > index && gemIcons[index] != null)
					return gemIcons[index];
			}
			if (buttonAlias == "ClickSuperWeaponSlot")
			{
				// The super weapon slot is resolved in Lua, and a result that is not a GameObject
				// falls through to null.
				var btn = LuaExtension.CallLuaReturnObject(this, "_GetButton", buttonAlias, param);
				if (btn != null && btn is GameObject)
				{
					return btn as GameObject;
				}
			}
			if (buttonAlias == "ClickBtnOneKeyPutOn")
			{
				// Returns the put-on button when it is active, and otherwise the put-off button,
				// whether or not that one is active.
				if (btnOneKeyPutOn != null && btnOneKeyPutOn.gameObject.activeSelf)
					return btnOneKeyPutOn.gameObject;
				if (btnOneKeyPutOff != null)
					return btnOneKeyPutOff.gameObject;
			}
			return null;
		}

		public void TutorialClickSuperWeaponSlot()
		{
			LuaExtension.CallLua(this, "TutorialClickSuperWeaponSlot");
		}
		#endregion






		/// <summary>
		/// Shows one action button above the hero, chosen by priority, and records the tab and
		/// skill index that OnClickHeroModel opens. It must be bound to its pane with OnInit before
		/// Refresh, which reads the pane's model.
		/// </summary>
		[System.Serializable]
        public class IndicatorButton
        {
            public UILabel name;
            public GameObject info;
            public GameObject levelup;
            public GameObject evolve;
            public GameObject skill;
            public GameObject starUp;
            public UINewIndicator indicator;

            GUIHeroTroopInfoPane parent;

            public void OnInit(GUIHeroTroopInfoPane panel)
            {
                this.parent = panel;
            }

            string LabelInfo
            {
				get { return Locale.L("ui.hero.btn.info");}
            }

            string LabelLevelup
            {
                get { return Locale.L("ui.hero.btn.hero.upgrade");}
            }

            string LabelEvolve
            {
                get { return Locale.L("ui.hero.btn.hero.evolve");}
            }

            string LabelSkill
            {
                get { return Locale.L("ui.hero.btn.skill.upgrade");}
            }

			string LabelStarUp
			{
				get { return Locale.L("ui.hero.btn.star.up");}
			}

			public void SetActive(bool state)
			{
				name.SetActiveEx(state);
				indicator.SetActiveEx(state);
				if (state)
				{
					Refresh();
				}
				else
				{
					HideAll();
				}
			}
			public void HideAll()
			{
				info.SetActiveEx(false);
				evolve.SetActiveEx(false);
				levelup.SetActiveEx(false);
				starUp.SetActiveEx(false);
				skill.SetActiveEx(false);

			}

			public void ShowAsInfo()
			{
				// The info variant uses a badge count of 0; the action variants use 1.
				indicator.SetNumEx(0);
				info.SetActiveEx(true);
				name.text = LabelInfo;
			}

			public void ShowAsLevelUp()
			{
				indicator.SetNumEx(1);
				levelup.SetActiveEx(true);
				name.text = LabelLevelup;
			}

			public void ShowAsStarUp()
			{
				indicator.SetNum(1);
				starUp.SetActiveEx(true);
				name.SetTextEx( LabelStarUp);
			}

			public void ShowAsEvolve()
			{
				indicator.SetNumEx(1);
				evolve.SetActiveEx(true);
				name.text = LabelEvolve;
			}

			public void ShowAsSkill()
			{
				indicator.SetNumEx(1);
				skill.SetActiveEx(true);
				name.text = LabelSkill;
			}

			public GUIHeroInfo.HeroInfoTab Tab;
			public int SkillIndex;
			public void Refresh()
			{
				// For non-host data, all buttons are hidden and Tab and SkillIndex keep their
				// previous values. Otherwise the priority is level up, evolve, upgradable skill,
				// star up, then info; for example, a hero that can both evolve and star up shows
				// evolve.
				HideAll();

				if (!Bean<HeroMan>.Instance.IsHostHeroData)
					return;

				SkillIndex = 0;

				DataHero dataHero = parent.model.DataHero;
				long heroUuid = dataHero.uuid;

				int index = -1;
				if (Bean<HeroMan>.Instance.CanHeroLevelUp( heroUuid, true))
				{
					ShowAsLevelUp();
					Tab = GUIHeroInfo.HeroInfoTab.LevelUp;

				}
				else if (Bean<HeroMan>.Instance.CanHeroEvolve( heroUuid, true))
				{
					ShowAsEvolve();
					Tab = GUIHeroInfo.HeroInfoTab.Evolve;

				}
				else if ( (index = HeroUtils.GetUpgradableSkillIndex(dataHero, true)) >= 0)
				{
					ShowAsSkill();
					Tab = GUIHeroInfo.HeroInfoTab.Skill;
					SkillIndex = index;
				}
				else if ( HeroTool.CanHeroStarUp(heroUuid, true))
				{
					ShowAsStarUp();
					Tab = GUIHeroInfo.HeroInfoTab.StarUp;
				}
				else
				{
					ShowAsInfo();
					Tab = GUIHeroInfo.HeroInfoTab.Info;
				}
			}
        }

		/// <summary>
		/// Four markers over a slot, with at most one active for a given suggest type. Strengthen
		/// covers Strengthen, Casting and StarUp, and None or any other type hides all four.
		/// </summary>
		[System.Serializable]
        public class IndicatorEquipment
        {
            public GameObject PutOn;
            public GameObject Change;
            public GameObject Strengthen;
            public GameObject Refine;

			public void Show( ItemMan.SuggestType suggest_type)
			{
				PutOn.SetActiveEx( suggest_type == ItemMan.SuggestType.Has);
				Change.SetActiveEx( suggest_type == ItemMan.SuggestType.Change);
				Refine.SetActiveEx( suggest_type == ItemMan.SuggestType.Refine);
				Strengthen.SetActiveEx( suggest_type == ItemMan.SuggestType.Strengthen || suggest_type == ItemMan.SuggestType.Casting || suggest_type == ItemMan.SuggestType.StarUp);
			}
        }
    }
}
