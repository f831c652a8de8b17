/*
 * Drives the equipment development window, where one equipment item is strengthened, refined,
 * star-lifted or alchemized on four tabs. A command's action picks the tab and the item, and
 * RefreshCommon then redraws the hero icon, the left panel, the active sub-panel and the row of
 * icons for the hero's equipment slots. The window and its sub-panels share one model holding the
 * current item and tab. While shown, the window listens to EquipmentMan events: plain events
 * redraw the current tab, and success events queue floating labels and play them, redrawing once
 * the labels finish. Up and down arrows move to the same slot on another hero through a hero
 * finder, filtered by tab rules.
 */
using System;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Builds on GUIFlyAttrWnd for the floating-label queue (AddFlyLabel, PlayFlyLabelAnimations)
	/// and supplies each label's screen anchor through GetLabelWorldPostion.
	/// </summary>
	public class GUIEquipmentDevelop : GUIFlyAttrWnd
	{
		/// <summary>
		/// Command that opens or refreshes this window; OnRefresh reads it and hands control to its
		/// action.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdEquipmentDevelop) { }
			
			/// <summary>
			/// Chooses the tab and the item; when null, OnRefresh only fires the tutorial event.
			/// </summary>
			public ICmdAction<GUIEquipmentDevelop> action;
		}
		
		/// <summary>
		/// Currency command with its own id, so this window's currency bar is addressed apart from
		/// other windows.
		/// </summary>
		public class CmdCommonCurrency : GUICommonCurrency.Cmd {
			public CmdCommonCurrency() : base(CmdID.CmdEquipmentDevelopCommonCurrency) { }
		}
		
		public class CmdActionOpenTabStarLift : ICmdAction<GUIEquipmentDevelop> {
			/// <summary>
			/// Must be non-null, because RefreshCommon reads its uuid straight away; the three
			/// sibling actions below follow the same pattern for their own tabs.
			/// </summary>
			public DataItemEquipment Equipment;
			
			public void OnRefresh(GUIEquipmentDevelop win) {
				win.RefreshStarLift(Equipment);
			}
		}
		
		public class CmdActionOpenTabStrengthen : ICmdAction<GUIEquipmentDevelop> {
			public DataItemEquipment Equipment;
			
			public void OnRefresh(GUIEquipmentDevelop win) {
				win.RefreshStrengthen(Equipment);
			}
		}
		
		public class CmdActionOpenTabRefine : ICmdAction<GUIEquipmentDevelop> {
			public DataItemEquipment Equipment;
			
			public void OnRefresh(GUIEquipmentDevelop win) {
				win.RefreshRefine(Equipment);
			}
		}
		
		public class CmdActionOpenTabAlchemy : ICmdAction<GUIEquipmentDevelop> {
			public DataItemEquipment Equipment;
			
			public void OnRefresh(GUIEquipmentDevelop win) {
				win.RefreshAlchemy(Equipment);
			}
		}
	
		/// <summary>
		/// The numeric order matters: RefreshTabs compares each array index with (int)tabType, so
		/// tabSelections and subPanels must be laid out Strengthen, Refine, StarLift, Alchemy.
		/// </summary>
		public enum TabType
		{
			Strengthen,
			Refine,
			StarLift,
			Alchemy,
		}
		
		public UIUnifiedIcon icon;
		public GUIEquipmentStars iconStars;
		/// <summary>
		/// One sub-panel per tab in TabType order, each given the shared model in InitView.
		/// </summary>
		public GUIEquipmentSubPanel[] subPanels;
		public GUIEquipmentStrengthen viewStrengthen;
		public GUIEquipmentRefine viewRefine;
		public GUIEquipmentStarLiftUp viewStar;
		public GUIEquipmentAlchemy viewAlchemy;
		public Collider btnExtraAttrsTip;

		/// <summary>
		/// Shown alone when the current item is not worn by any hero.
		/// </summary>
		public GUIEquipmentDevelopSelectIcon select_single;
		/// <summary>
		/// One icon per hero equipment slot, indexed by slot; clicking one switches to that slot's
		/// item through OnChangeEquipment.
		/// </summary>
		public GUIEquipmentDevelopSelectIcon[] select_icons;
		/// <summary>
		/// Placeholders for empty slots, same indexing; clicking one opens the equip picker for
		/// that slot.
		/// </summary>
		public Collider[] select_default_icons;
		
		public Collider tab_strengthen_btn;
		public Collider tab_refine_btn;
		public Collider tab_star_btn;
		public Collider tab_alchemy_btn;
		public Collider treasure;


		/// <summary>
		/// Tab highlight sprites in TabType order; the RefreshTabs loop runs over this array's
		/// length.
		/// </summary>
		public UISprite[] tabSelections;
		
		public GameObject tutorialArea1;
		
		public GameObject[] refineSuccessAnis;
		public GameObject[] strengthenSuccessAnis;
		/// <summary>
		/// Tab hint markers: index 0 strengthen, 1 refine, 2 star lift, so at least three entries
		/// are needed.
		/// </summary>
		public GameObject[] hits;
		
		public UIUnifiedIcon heroIcon;
		public Collider upArrow;
		public Collider downArrow;
		public GameObject upArrowHint;
		public GameObject downArrowHint;
		/// <summary>
		/// Troop index of the hero last shown by RefreshHeroIcon; it is the start point for arrow
		/// navigation and is reused after success events.
		/// </summary>
		int heroIndex;
		
		/// <summary>
		/// Shared with every sub-panel; Equipment and tabType here are the single source for which
		/// item and tab are shown.
		/// </summary>
		readonly EquipmentDevelopModel model = new EquipmentDevelopModel();
		public EquipmentDevelopModel DataModel { get { return model; } }

		/// <summary>
		/// Given the lookup of equipment by position index and the slot count per hero, so it can
		/// scan other heroes for the same slot.
		/// </summary>
		EquipmentAndTreasureCommonTool.HeroFinder<DataItemEquipment> heroFinder;
		
		protected override void OnInit()
		{
			// The finder has to exist before any refresh, because RefreshHeroIcon calls FindHero.
			heroFinder = new EquipmentAndTreasureCommonTool.HeroFinder<DataItemEquipment>(
				Bean<EquipmentMan>.Instance.GetDataItemEquipmentByPositionIndex,
				Config.equipconst.equipment_count_per_hero_pos);
			InitView();
			InitEventHandler();
		}	
		#region MessengerHandlers
		
		/// <summary>
		/// Every += below has a matching -= in the other branch, so keep the two lists in step when
		/// adding an event.
		/// </summary>
		void MessengerOperator(bool addOrRemove)
		{
			if(addOrRemove)
			{
				Bean<EquipmentMan>.Instance.OnEquipmentsChanged += OnEquipmentChanged;
				Bean<EquipmentMan>.Instance.OnEquipmentPutOn += OnEquipmentChanged;
				Bean<EquipmentMan>.Instance.OnEquipmentStrengthen += OnEquipmentStrengthen;
				Bean<EquipmentMan>.Instance.OnEquipmentRefine += OnEquipmentRefine;
				Bean<EquipmentMan>.Instance.OnEquipmentStarLift += OnEquipmentStarLift;
				// Two handlers on one event run in subscription order: OnEquipmentStarLift redraws
				// the tab first, then this one queues the success labels.
				Bean<EquipmentMan>.Instance.OnEquipmentStarLift += OnEquipmentStarLiftSuccess;
				Bean<EquipmentMan>.Instance.OnEquipmentStrengthenSuccess += OnEquipmentStrengthenSuccess;
				Bean<EquipmentMan>.Instance.OnEquipmentRefineSuccess += OnEquipmentRefineSuccess;
				Bean<EquipmentMan>.Instance.OnEquipmentAlchemy += OnEquipmentAlchemy;
			}
			else
			{
				Bean<EquipmentMan>.Instance.OnEquipmentsChanged -= OnEquipmentChanged;
				Bean<EquipmentMan>.Instance.OnEquipmentPutOn -= OnEquipmentChanged;
				Bean<EquipmentMan>.Instance.OnEquipmentStrengthen -= OnEquipmentStrengthen;
				Bean<EquipmentMan>.Instance.OnEquipmentRefine -= OnEquipmentRefine;
				Bean<EquipmentMan>.Instance.OnEquipmentStarLift -= OnEquipmentStarLift;
				Bean<EquipmentMan>.Instance.OnEquipmentStarLift -= OnEquipmentStarLiftSuccess;
				Bean<EquipmentMan>.Instance.OnEquipmentStrengthenSuccess -= OnEquipmentStrengthenSuccess;
				Bean<EquipmentMan>.Instance.OnEquipmentRefineSuccess -= OnEquipmentRefineSuccess;
				Bean<EquipmentMan>.Instance.OnEquipmentAlchemy -= OnEquipmentAlchemy;
			}
		}
		
		/// <summary>
		/// The UI lock taken under "equipment_alchemy" is released on only two paths: the failure
		/// branch of PlayAlchemyResult, or OnAlchemySuccessFlyTextFinish after the labels finish.
		/// </summary>
		void OnEquipmentAlchemy(long uuid, bool success) {
			ClearAllFlyLabelAnimations();
			Bean<UIMan>.Instance.SetUILocked(true, "equipment_alchemy", true);
			viewAlchemy.PlayFlyAnim(() => PlayAlchemyResult(success));
		}
		
		/// <summary>
		/// Runs after the fly animation. On success the left panel updates first and the success
		/// animation leads on to the labels. On failure the tab redraws and the lock is released at
		/// once.
		/// </summary>
		void PlayAlchemyResult(bool success) {
			GUIHeroFightPowerIndicator.Instance.Resume();
			if (success) {
				RefreshLeftPartInfo();
				viewAlchemy.PlaySuccessAnim(PlayFlyText);
			}
			else {
				OnRefreshAlchemy();
				Bean<UIMan>.Instance.SetUILocked(false, "equipment_alchemy", true);
				viewAlchemy.PlayFailedAnim();
			}
		}
		
		/// <summary>
		/// Labels show the gain from alchemy level L-1 to level L. If both configs exist, only the
		/// difference goes into the labels. If only the new config exists, all of its attributes
		/// count as gained. If the new config is missing, only the title is shown.
		/// </summary>
		void PlayFlyText() {
			AddFlyLabel(Locale.L("ui.fly.equipment.alchemy.success"), LabelType.Title, LabelPosition.EquipmentAlchemyLevel, 0);
			
			var oldConf = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(model.Equipment.EquipmentConf, model.Equipment.AlchemyLevel - 1);
			var newConf = Bean<EquipmentMan>.Instance.GetEquipmentAlchemyConf(model.Equipment.EquipmentConf, model.Equipment.AlchemyLevel);
			
			ConfCommonAttrSetPack[] attrs = null;
			if (oldConf != null) {
				if (newConf != null) {
					// AddFlyLabel later needs the values, so the difference is copied into an
					// array before the using block disposes the list.
					using(var tempList=GUIFlyAttrWnd.AttrsMinus(oldConf.attrs, newConf.attrs)) {
						attrs = tempList.ToArray();
					}
				}
			}
			else {
				if (newConf != null) {
					attrs = newConf.attrs;
				}
			}
			
			if (attrs != null)
			{
				// Each index i is placed at viewAlchemy.attrs[i] by GetLabelWorldPostion, so that
				// array needs at least as many entries as there are changed attributes.
				for(int i = 0, cnt = attrs.Length; i < cnt; ++i) {
					AddFlyLabel(Locale.L("ui.fly.equip.attribute", attrs[i].AttrSetName, attrs[i].AttrSetValue), LabelType.Content, LabelPosition.EquipmentAlchemyAttrs, i);
				}
			}
			
			PlayFlyLabelAnimations(OnAlchemySuccessFlyTextFinish);
		}
		
		/// <summary>
		/// Final step of the success path; the tab is redrawn with the new level before the lock is
		/// released.
		/// </summary>
		void OnAlchemySuccessFlyTextFinish() {
			OnRefreshAlchemy();
			viewAlchemy.PlayFlyTextFinishAnim();
			Bean<UIMan>.Instance.SetUILocked(false, "equipment_alchemy", true);
		}
		
		#region Navigate Tab Methods
		/// <summary>
		/// Each of these four sets the model's item and tab before RefreshCommon, which reads
		/// DataModel.Equipment and relies on tabType for the arrow hints.
		/// </summary>
		void RefreshStarLift(DataItemEquipment Equipment)
		{
			DataModel.Equipment = Equipment;
			DataModel.tabType = TabType.StarLift;
			RefreshCommon(OnRefreshStarLift, Equipment);
		}
		
		void RefreshStrengthen(DataItemEquipment Equipment)
		{
			DataModel.Equipment = Equipment;
			DataModel.tabType = TabType.Strengthen;
			RefreshCommon(OnRefreshStrengthen, Equipment);
		}
		
		void RefreshRefine(DataItemEquipment Equipment)
		{
			DataModel.Equipment = Equipment;
			DataModel.tabType = TabType.Refine;
			RefreshCommon(OnRefreshRefine, Equipment);
		}
		
		void RefreshAlchemy(DataItemEquipment equipment)
		{
			DataModel.Equipment = equipment;
			DataModel.tabType = TabType.Alchemy;
			RefreshCommon(OnRefreshAlchemy, equipment);
		}	
		
		/// <summary>
		/// The tab-specific redraw runs after the left panel. The arrows' container is shown only
		/// for worn items, because navigation steps between heroes.
		/// </summary>
		void RefreshCommon(Action refreshSub, DataItemEquipment Equipment)
		{
			var m = Bean<EquipmentMan>.Instance;
			
			var slot = m.GetEquippedHeroTroopIndex(DataModel.Equipment.uuid);
			// An unworn item's slot gives no hero from GetTroopHero, so RefreshHeroIcon then keeps
			// the previous heroIndex and icon.
			RefreshHeroIcon(slot);

			RefreshLeftPartInfo();
			refreshSub();
			
			ShowRefineSuccessAnis(false);
			ShowStrengthenSuccessAnis(false);
			
			downArrow.transform.parent.gameObject.SetActive(m.IsEquippedOnAnyHero(Equipment.uuid));
		}
		#endregion
		
		/// <summary>
		/// Fired for any equipment change or put-on. It redraws the left panel and whichever tab is
		/// active without changing the item.
		/// </summary>
		private void OnEquipmentChanged()
		{
			RefreshLeftPartInfo();
			switch(DataModel.tabType)
			{
				case TabType.Strengthen:
					OnRefreshStrengthen();
					break;
				case TabType.Refine:
					OnRefreshRefine();
					break;
				case TabType.StarLift:
					OnRefreshStarLift();
					break;
				case TabType.Alchemy:
					OnRefreshAlchemy();
					break;
			}
		}
		
		/// <summary>
		/// This handler only queues labels; the matching parameterless overload runs when they
		/// finish. A count above 0 in critical_counts marks a critical and above 1 a super
		/// critical, and the super critical wins. For example, counts {0,2,1} give the
		/// super-critical title.
		/// </summary>
		private void OnEquipmentStrengthenSuccess(TaskEquipmentStrengthen.Result r, int oldLv, int newLv) {
			// Runs before the null checks, so the hero icon updates even when no labels are shown.
			RefreshHeroIcon(heroIndex);
			
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(r.uuid);
			
			if (equipment == null || r.critical_counts == null)
				return;
			
			bool isHitTop = r.critical_counts.Any(x => x > 0);
			bool isHitBottom = r.critical_counts.Any(x => x > 1);
			
			// For example, level 5 to 8 gives 3, and the attribute label shows strengthen_attr_val
			// times 3.
			int upggradeLv = newLv - oldLv;
			
			// Switching the objects off and then on restarts their effects when two successes come
			// close together.
			ShowStrengthenSuccessAnis(false);	
			ShowStrengthenSuccessAnis(true);	
			
			ClearAllFlyLabelAnimations();
			if (isHitBottom) {
				AddFlyLabel(Locale.L("ui.fly.super.critical"), LabelType.Title, LabelPosition.None);
			}
			else if (isHitTop) {
				AddFlyLabel(Locale.L("ui.fly.critical"), LabelType.Title, LabelPosition.None);
			}
			
			// Runs before the level label, so any resonance labels are queued between the critical
			// title and the level label.
			CheckStrengthenResonance(equipment, oldLv, newLv);
			
			AddFlyLabel(Locale.L("ui.fly.equip.strengthen.level", upggradeLv), LabelType.Content, LabelPosition.StrengthenLevel);
			
			var basicAttr = equipment.EquipmentConf.basic_attr;
			int addAttr = equipment.EquipmentConf.strengthen_attr_val * upggradeLv;
			AddFlyLabel(Locale.L("ui.fly.equip.attribute", basicAttr.AttrSetName, basicAttr.GetAttrSetValue(addAttr)), LabelType.Content, LabelPosition.StrengthenAttributes);
			
			PlayFlyLabelAnimations(OnEquipmentStrengthenSuccess);
			// Shows the old level while labels fly; the finishing overload redraws with -1.
			viewStrengthen.RefreshStrengthenAttr(oldLv);
		}
		
		/// <summary>
		/// Resonance depends on the strengthen levels of all the hero's slots. The level array is
		/// built twice, once with the old level at this slot and once with the new one, and a label
		/// appears only if the resonance level differs. Empty slots stay 0. A slot of -1 means the
		/// item is not worn, and nothing is shown.
		/// </summary>
		void CheckStrengthenResonance(DataItemEquipment equipment, int oldLv, int newLv) {
			var m = Bean<EquipmentMan>.Instance;
			var slot = m.GetEquippedHeroTroopIndex(equipment.uuid);
			// equip_position is one-based, so it is shifted to match the zero-based slot loop.
			int currentEquipIndex = (int)equipment.EquipmentConf.equip_position - 1;

			if (slot > -1) {
				int[] strengthenLevels = new int[Config.equipconst.equipment_count_per_hero_pos];
				int i = 0;
				while (i < strengthenLevels.Length) {
					int posIndex = m.GetPosIndex(slot, i);
					var item = m.GetDataItemEquipmentOfPos(posIndex);
					if (item != null) {
						if (i == currentEquipIndex) {
							strengthenLevels[i] = oldLv;
						}else {
							strengthenLevels[i] = item.StrengthenLevel;		
						}	
					}
					++i;
				}
				int oldResonanceLv = m.GetEquipmentResonanceLv(strengthenLevels);
				// The other slots keep their values, so only this item's change can move the
				// result.
				strengthenLevels[currentEquipIndex] = newLv;
				int newResonanceLv = m.GetEquipmentResonanceLv(strengthenLevels);
				if (oldResonanceLv != newResonanceLv) {
					AddFlyLabel(Locale.L("ui.fly.hero.equip.strengthen.resonance.actived", newResonanceLv), LabelType.Title, LabelPosition.None);
					var rconf = Bean<ResonanceMan>.Instance.GetEquipmentStrengthenResonanceConf(newResonanceLv);
					if (rconf != null) {
						for(int cnt = rconf.resonance_attrs.Length, k = 0; k < cnt; ++k) {
							var attr = rconf.resonance_attrs[k];
							AddFlyLabel(Locale.L("ui.fly.resonace.attr", attr.AttrSetName, attr.AttrSetValue), LabelType.Content, LabelPosition.None);
						}	
					}
				}	
			}
		}
		
		/// <summary>
		/// By now the stored item already carries the new RefineLevel, which is why the resonance
		/// check uses RefineLevel-1 as the old value.
		/// </summary>
		void OnEquipmentRefineSuccess(long uuid, int refineLevel) {
			RefreshHeroIcon(heroIndex);
			ShowRefineSuccessAnis(false);	
			ShowRefineSuccessAnis(true);	
			
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) 
				return;
			
			ClearAllFlyLabelAnimations();
			
			CheckRefineResonance(equipment, equipment.RefineLevel - 1, equipment.RefineLevel);
			
			AddFlyLabel(Locale.L("ui.fly.equip.refine.level"), LabelType.Title, LabelPosition.RefineLevel);
			
			var refineExAttrs = equipment.EquipmentConf.refine_attrs_extra;
			if (refineExAttrs != null && refineExAttrs.Length > 0) {
				for(int i = 0; i < refineExAttrs.Length; ++i) {
					// Only extras unlocked at exactly the new level are announced. For example,
					// reaching level 4 lists the extras whose unlock_refine_level is 4.
					if (refineExAttrs[i].unlock_refine_level == equipment.RefineLevel) {
						AddFlyLabel(Locale.L("ui.fly.equip.attr.refine.get", Locale.L(refineExAttrs[i].desc)), LabelType.Content, LabelPosition.RefineExtraSkill);
					}	
				}		
			}
			
			var refineAttrs = equipment.EquipmentConf.refine_attrs;
			// Level 3 reads refine_attrs[2].
			var refineAttr = refineAttrs[equipment.RefineLevel - 1]; // refineLevel starts with 1
			
			for(int i = 0, cnt = refineAttr.attr_adds.Length; i < cnt; ++i)
				AddFlyLabel(Locale.L("ui.fly.equip.attribute", refineAttr.attr_adds[i].AttrSetName, refineAttr.attr_adds[i].AttrSetValue), LabelType.Content, LabelPosition.RefineAttributes, i);
			
			PlayFlyLabelAnimations(OnEquipmentRefineSuccess);
			// Shows the previous level while the labels fly; the finishing overload redraws the
			// tab.
			viewRefine.RefreshRefineAttr(refineLevel - 1);
		}
		
		/// <summary>
		/// Works like CheckStrengthenResonance but uses refine levels, with the slot index from
		/// EquipmentMan.GetEquipmentIndex.
		/// </summary>
		void CheckRefineResonance(DataItemEquipment equipment, int oldLv, int newLv) {
			var m = Bean<EquipmentMan>.Instance;
			var slot = m.GetEquippedHeroTroopIndex(equipment.uuid);
			int currentEquipIndex = EquipmentMan.GetEquipmentIndex(equipment);

			if (slot > -1) {
				int[] refineLevels = new int[Config.equipconst.equipment_count_per_hero_pos];
				int i = 0;
				while (i < refineLevels.Length) {
					int posIndex = m.GetPosIndex(slot, i);
					var item = m.GetDataItemEquipmentOfPos(posIndex);
					if (item != null) {
						if (i == currentEquipIndex) {
							refineLevels[i] = oldLv;
						}else {
							refineLevels[i] = item.RefineLevel;		
						}	
					}
					++i;
				}
				int oldResonanceLv = m.GetEquipmentRefineResonanceLv(refineLevels);
				refineLevels[currentEquipIndex] = newLv;
				int newResonanceLv = m.GetEquipmentRefineResonanceLv(refineLevels);
				if (oldResonanceLv != newResonanceLv) {
					AddFlyLabel(Locale.L("ui.fly.hero.equip.refine.resonance.actived", newResonanceLv), LabelType.Title, LabelPosition.None);
					var rconf = Bean<ResonanceMan>.Instance.GetEquipmentRefineResonanceConf(newResonanceLv);
					if (rconf != null) {
						for(int cnt = rconf.resonance_attrs.Length, k = 0; k < cnt; ++k) {
							var attr = rconf.resonance_attrs[k];
							AddFlyLabel(Locale.L("ui.fly.resonace.attr", attr.AttrSetName, attr.AttrSetValue), LabelType.Content, LabelPosition.None);
						}	
					}
				}	
			}
		}
		
		/// <summary>
		/// Runs when the refine labels finish. It leaves progress and cost as they are, restarts
		/// the success effects and shakes the level and the first two attribute rows, so
		/// viewRefine.attrs needs at least two entries.
		/// </summary>
		void OnEquipmentRefineSuccess() {
			RefreshRefineWithoutProgressAndCost();
			viewRefine.ShowSuccessAnis(false);	
			viewRefine.ShowSuccessAnis(true);	
			
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewRefine.refine_lv.newVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewRefine.refine_lv.oldVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewRefine.attrs[0].newVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewRefine.attrs[0].oldVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewRefine.attrs[1].newVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewRefine.attrs[1].oldVal);
		}	
		
		/// <summary>
		/// Runs when the strengthen labels finish, after the redraw, so the shaken labels already
		/// show the new values.
		/// </summary>
		void OnEquipmentStrengthenSuccess() {
			OnRefreshStrengthen();
			
			viewStrengthen.ShowSuccessAnis(false);
			viewStrengthen.ShowSuccessAnis(true);	
			
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewStrengthen.strengthen_lv.newVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewStrengthen.strengthen_lv.oldVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewStrengthen.strengthen_attr.oldVal);
			CALTAVIA.Unity.GUIFlyAttrWnd.ShakeLabel(viewStrengthen.strengthen_attr.newVal);
		}

		public void ShowRefineSuccessAnis(bool active)
		{
			for(int i = 0; i < refineSuccessAnis.Length; ++i)
				refineSuccessAnis[i].SetActiveEx(active);
		}	
		
		public void ShowStrengthenSuccessAnis(bool active)
		{
			for(int i = 0; i < strengthenSuccessAnis.Length; ++i)
				strengthenSuccessAnis[i].SetActiveEx(active);
		}	
		
		/// <summary>
		/// Setting the flag makes the following OnRefreshRefine keep viewRefine's IsClickToTop and
		/// pointAnimating instead of resetting them.
		/// </summary>
		private void OnEquipmentRefine()
		{
			RefreshHeroIcon(heroIndex);
			
			RefreshLeftPartInfo();
			this.isClickToTopCallBack = true;
			OnRefreshRefine();
		}
		
		private void OnEquipmentStrengthen()
		{
			RefreshHeroIcon(heroIndex);
			
			RefreshLeftPartInfo();
			OnRefreshStrengthen();
		}
		
		private void OnEquipmentStarLift()
		{
			RefreshHeroIcon(heroIndex);

			RefreshLeftPartInfo();
			OnRefreshStarLift();
		}
		
		/// <summary>
		/// Reads model.Equipment, which is expected to be the lifted item, since the event carries
		/// no arguments.
		/// </summary>
		private void OnEquipmentStarLiftSuccess() {
			ClearAllFlyLabelAnimations();
			var equipment = model.Equipment;
			AddFlyLabel(Locale.L("ui.fly.equip.star.lift.success"), LabelType.Title, LabelPosition.None);
			// The ratio gain becomes a whole percentage. For example, 0.25 to 0.5 gives 25.
			var oldv = EquipmentMan.GetEquipmentStarLiftingAddtionalRatio(equipment.id, equipment.StarCount - 1);
			var newv = EquipmentMan.GetEquipmentStarLiftingAddtionalRatio(equipment.id, equipment.StarCount);
			string attrStr = Locale.L("ui.fly.equip.star.lift.attr",
				model.Equipment.EquipmentConf.basic_attr.AttrSetName,
				((int)((newv - oldv) * 100)).ToString()
			);
			AddFlyLabel(attrStr, LabelType.Content, LabelPosition.None);
			string passiveSkillStr = EquipmentMan.GetEquipmentStarLiftingPassiveSkillDescrip(model.Equipment.id, equipment.StarCount, false);
			// A passive-skill label appears only when the new star count yields a description.
			if (!string.IsNullOrEmpty(passiveSkillStr))
				AddFlyLabel(Locale.L("ui.fly.equip.star.lift.passiveskill", passiveSkillStr), LabelType.Content, LabelPosition.None);
			// A null callback means nothing runs after these labels; the star view plays its own
			// effect.
			PlayFlyLabelAnimations(null);
			
			viewStar.PlaySuccessAnis();
		}

		/// <summary>
		/// The refine view also listens to events, so it is subscribed and unsubscribed together
		/// with the window.
		/// </summary>
		protected override void OnShow()
		{
			MessengerOperator(true);
			viewRefine.MessengerOperator(true);
		}

		protected override void OnHide()
		{
			base.OnHide();
			MessengerOperator(false);
			viewRefine.MessengerOperator(false);		
		}

		/// <summary>
		/// Also unsubscribes here, so a window destroyed while shown leaves no handlers on
		/// EquipmentMan.
		/// </summary>
		protected override void OnBeforeDestroy()
		{
			MessengerOperator(false);
			viewRefine.MessengerOperator(false);
		}

		#endregion
		
		#region Local Methods
		
		void InitView()
		{
			for(int i = 0; i < subPanels.Length; ++i) 
				subPanels[i].Init(model);
		}

		/// <summary>
		/// Each loop copies i into a local, so each click closure keeps its own slot; the for
		/// variable itself is shared by all iterations.
		/// </summary>
		void InitEventHandler()
		{		
			for(int i = 0; i < select_icons.Length; ++i)
			{
				int equipIndex = i;
				select_icons[i].OnClick(() => { OnChangeEquipment(equipIndex); });
			}
			for(int i = 0; i < select_default_icons.Length; ++i)
			{
				int equipIndex = i;
				select_default_icons[i].OnClick(() => { OnEquipEquipment(equipIndex); });
			}
			
			// Each tab button is gated by its module; the treasure shortcut is gated the same way.
			tab_strengthen_btn.OnAccessLimitedClick(ModuleName.MODULE_EQUIP_STRENGTHEN, OnTabStrengthenClicked);
			tab_refine_btn.OnAccessLimitedClick(ModuleName.MODULE_EQUIP_REFINE, OnTabRefineClicked);
			tab_star_btn.OnAccessLimitedClick(ModuleName.MODULE_EQUIP_STAR_UP, OnTabStarClicked);
			tab_alchemy_btn.OnAccessLimitedClick(ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY, OnTabAlchemyClick);
			treasure.OnAccessLimitedClick(ModuleName.MODULE_TREASURE_STRENGTHEN, OnGoToTreasure);
			// Up looks for the previous hero and down for the next.
			upArrow.OnClick(() => OnClickShowHeroArrow(false));
			downArrow.OnClick(() => OnClickShowHeroArrow(true));
			// The alchemy tab is hidden when its module is masked.
			tab_alchemy_btn.SetActiveEx(!Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY));
		}
		
		/// <summary>
		/// Works only for a worn item. It opens treasure strengthening for the first non-empty
		/// treasure (uuid not 0) on the same hero and hides the development facade; if the hero has
		/// no treasure, it shows an error.
		/// </summary>
		void OnGoToTreasure() {
			if (model.Equipment == null)
				return;

			if (!Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(DataModel.Equipment.uuid)) {
				return;
			}
			
			var heroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(DataModel.Equipment.uuid);
			var tm = Bean<TreasureMan>.Instance;
			var treasures = tm.GetHeroEquippedTreasures(heroIndex);
			int availableTreasureIndex = -1;
			for(int i = 0; i < treasures.Count; ++i) {
				if (treasures[i] != 0L) {
					availableTreasureIndex = i;
					break;
				}
			}
			
			if (availableTreasureIndex != -1) {
				TreasureTool.OpenTreasureStrengthen(tm.GetDataItemTreasure(treasures[availableTreasureIndex]));
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentDevelopFacade, null, false);
			} else {
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.equip.goto.treasure.null"));
			}
		}
		
		/// <summary>
		/// Returns early when the tab is already active, so labels are not cleared. The callers
		/// still run their tab redraw afterwards. tabType is set before RefreshHeroIcon, which
		/// hides the arrow hints on the alchemy tab.
		/// </summary>
		void TabCommon(TabType tabType)
		{
			if (DataModel.tabType == tabType)
				return;
			
			ClearAllFlyLabelAnimations();
			
			DataModel.tabType = tabType;
			RefreshLeftPartInfo();
			RefreshHeroIcon(heroIndex);
		}
		
		/// <summary>
		/// Shows only the panel and highlight at the tab's index and gives every panel OnSubShow or
		/// OnSubHide. subPanels must be at least as long as tabSelections.
		/// </summary>
		void RefreshTabs(TabType tabType)
		{
			for(int i = 0; i < tabSelections.Length; ++i) 
			{
				bool active = i == (int)tabType;
				tabSelections[i].SetActiveEx(active);
				subPanels[i].SetActiveEx(active);
				if (active)
					subPanels[i].OnSubShow();
				else
					subPanels[i].OnSubHide();
			}
		}

		void OnTabStrengthenClicked()
		{
			TabCommon(TabType.Strengthen);
			OnRefreshStrengthen();
		}
		
		void OnTabAlchemyClick()
		{
			// Items below min_alchemy_quality cannot open the alchemy tab; an error is shown
			// instead.
			if (model.Equipment != null && model.Equipment.Quality >= Config.equipconst.min_alchemy_quality) {
				TabCommon(TabType.Alchemy);
				OnRefreshAlchemy();
			}
			else {
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.equipment.only.red.could.alchemy"));
			}
		}		

		void OnTabRefineClicked()
		{
			TabCommon(TabType.Refine);
			OnRefreshRefine();
		}
		
		void OnTabStarClicked()
		{
			TabCommon(TabType.StarLift);
			OnRefreshStarLift();
		}
		
		/// <summary>
		/// Works only when the current item is worn; index is a slot of that hero. Choosing the
		/// slot that already holds the current item does nothing. On the alchemy tab the target
		/// must pass CanAlchemy, or an error is shown and the item stays.
		/// </summary>
		void OnChangeEquipment(int index)
		{			
			if (DataModel == null || DataModel.Equipment == null)
				return;
			
			if (Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(DataModel.Equipment.uuid))
			{
				int heroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(DataModel.Equipment.uuid);

				var datas = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(heroIndex);
				
				if (datas[index] != DataModel.Equipment.uuid)
				{
					ClearAllFlyLabelAnimations();
					
					if (DataModel.tabType == TabType.Refine)
					{
						DataModel.Equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[index]);
						// Reuses the refine event handler for the redraw, which also sets
						// isClickToTopCallBack.
						OnEquipmentRefine();
					}
					else if (DataModel.tabType == TabType.Strengthen)
					{
						DataModel.Equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[index]);
						OnEquipmentStrengthen();
					}
					else if (DataModel.tabType == TabType.StarLift)
					{
						DataModel.Equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[index]);
						OnEquipmentStarLift();
					}
					else if (DataModel.tabType == TabType.Alchemy) {
						var item = Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[index]);
						if (item.CanAlchemy) {
							DataModel.Equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[index]);
							OnRefreshAlchemy();
						} else {
							UIUtils.ShowSystemErrorMessage(Locale.L("ui.equipment.only.red.could.alchemy"));
							return;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Assumes the current item is worn, which holds because these placeholders are only active
		/// then. The picker opens only if the position is still empty and is given the hero's
		/// level.
		/// </summary>
		void OnEquipEquipment(int equipIndex) {
			int heroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(DataModel.Equipment.uuid);
			int posIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, equipIndex);
			if (!Bean<EquipmentMan>.Instance.IsEquippedOnPos(posIndex))
				EquipmentTool.OpenSelectEquipmentWindow(Bean<HeroMan>.Instance.GetTroopHero(heroIndex).level, posIndex);
		}
		
		/// <summary>
		/// With no item nothing changes; the treasure shortcut is shown only for worn items.
		/// </summary>
		public void RefreshLeftPartInfo()
		{
			if (model.Equipment == null)
				return;
			
			treasure.SetActiveEx(Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(DataModel.Equipment.uuid));	
			
			EquipmentTool.SetEquipmentUnifiedIcon(icon, model.Equipment, model.Equipment.ShowNameWithColor);
		}
		
		void OnRefreshStrengthen()
		{
			RefreshTabs(TabType.Strengthen);
			viewStrengthen.RefreshStrengthenAttr(-1);
			viewStrengthen.RefreshCost();
			viewStrengthen.ShowSuccessAnis(false);
			OnRefreshSelect();			
		}
		
		/// <summary>
		/// heroIndex is stored and the icon shown only when the hero exists. The hint outputs
		/// written into the parameter are discarded and only FindHero's bool is used: a hint shows
		/// when the tab filter finds a hero in that direction.
		/// </summary>
		void RefreshHeroIcon(int heroIndex) {
			var h = Bean<HeroMan>.Instance.GetTroopHero(heroIndex);
			if (h != null) {
				this.heroIndex = heroIndex;
				heroIcon.Show(h);
				long uuId = 0;
				if (DataModel.tabType == TabType.Alchemy) {
					upArrowHint.SetActiveEx(false);
					downArrowHint.SetActiveEx(false);
				} else {
					upArrowHint.SetActive(FindHero(ref heroIndex, ref uuId, false, true));
					downArrowHint.SetActive(FindHero(ref heroIndex, ref uuId, true, true));
				}
			}
		}
		
		/// <summary>
		/// The progress and cost redraw is skipped after a refine success, as
		/// RefreshRefineWithoutProgressAndCost shows.
		/// </summary>
		void RefreshRefineCommon(bool needRefreshProgressAndCost)
		{
			RefreshTabs(TabType.Refine);
			viewRefine.canRefresh = true;
			
			viewRefine.RefreshRefineAttr(-1);
			if (needRefreshProgressAndCost)
				viewRefine.RefreshRefineProgressAndCost();
			OnRefreshSelect();
			viewRefine.ShowSuccessAnis(false);
		}
		void RefreshRefineWithoutProgressAndCost() {
			RefreshRefineCommon(false);
		}
		
		/// <summary>
		/// The flag is read once and then cleared, so only the refresh straight after
		/// OnEquipmentRefine keeps the click-to-top state.
		/// </summary>
		void OnRefreshRefine()
		{
			if (!isClickToTopCallBack) {
				viewRefine.IsClickToTop = false;
				viewRefine.pointAnimating = false;
			}
			isClickToTopCallBack = false;
			
			RefreshRefineCommon(true);
		}
		
		void OnRefreshStarLift()
		{
			RefreshTabs(TabType.StarLift);
			viewStar.OnRefresh();
			OnRefreshSelect();
		}
		
		/// <summary>
		/// Hands the item to the alchemy view before redrawing the left panel and slot icons.
		/// </summary>
		void OnRefreshAlchemy() {
			RefreshTabs(TabType.Alchemy);
			viewAlchemy.SetEquipment(model.Equipment);
			RefreshLeftPartInfo();
			OnRefreshSelect();
		}
		
		/// <summary>
		/// Without a command the tutorial event is not fired either.
		/// </summary>
		protected override void OnRefresh()
		{
			var command = this.GetCmd<Cmd>();
			if(command == null) return;
		
			if(command.action != null)
				command.action.OnRefresh(this);
			
			Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelEquipmentDevelopShow");
		}
		
		/// <summary>
		/// For a worn item, each hero slot shows either its icon, with a selection mark on the
		/// current item, or a placeholder. Each icon gets the hint matching the active tab, and the
		/// tab markers light if any slot qualifies. For an unworn item only the single icon shows
		/// and all tab markers stay off. datas.Count must not exceed select_icons.Length.
		/// </summary>
		void OnRefreshSelect()
		{
			bool isStrengthenIconActive = false;
			bool isRefineIconActive = false;
			bool isStarActive = false;

			if (Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(DataModel.Equipment.uuid))
			{
				// Every placeholder is switched on first, then the loop switches off those whose
				// slot is filled.
				SetDefaultTreasureIconsActive(true);
				
				select_single.SetActiveEx(false);
				
				int heroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(DataModel.Equipment.uuid);
				
				var datas = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(heroIndex);
				
				for(int i = 0; i < datas.Count; ++i)
				{
					if(datas[i] != 0)
					{
						select_icons[i].SetActiveEx(true);
						select_default_icons[i].SetActiveEx(false);
						
						select_icons[i].SetEquipment(datas[i], datas[i] == DataModel.Equipment.uuid);
						
						bool isStrengthenIconShow = Bean<EquipmentMan>.Instance.CanEquipmentStrengthen(Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[i]));
						bool isRefineIconShow = Bean<EquipmentMan>.Instance.CanEquipmentRefine(Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[i]));
						bool isStarIconShow = Bean<EquipmentMan>.Instance.CanEquipmentLiftStar(Bean<EquipmentMan>.Instance.GetDataItemEquipment(datas[i]));

						if (isStrengthenIconShow) isStrengthenIconActive = true;
						if (isRefineIconShow) isRefineIconActive = true;
						if (isStarIconShow) isStarActive = true;
						
						if (DataModel.tabType == TabType.Strengthen)
						{
						 	select_icons[i].ShowHint(isStrengthenIconShow);
						}
						else if (DataModel.tabType == TabType.Refine)
						{
							select_icons[i].ShowHint(isRefineIconShow);
						}
						else if (DataModel.tabType == TabType.StarLift)
						{
							select_icons[i].ShowHint(isStarIconShow);
						}
						else if (DataModel.tabType == TabType.Alchemy) {
							select_icons[i].ShowHint(false);
						}
					}
					else
					{
						select_icons[i].SetActiveEx(false);
						select_default_icons[i].SetActiveEx(true);
					}
				}
			}
			else
			{
				SetDefaultTreasureIconsActive(false);
				
				select_single.SetActiveEx(true);
				select_single.SetEquipment(DataModel.Equipment.uuid, true);
				for(int i = 0; i < select_icons.Length; ++i)
				{
					select_icons[i].SetActiveEx(false);
				}
			}
			
			hits[0].SetActiveEx(isStrengthenIconActive);
			hits[1].SetActiveEx(isRefineIconActive);
			hits[2].SetActiveEx(isStarActive);
		}
		
		void SetDefaultTreasureIconsActive(bool active)
		{
			for(int i = 0; i < select_default_icons.Length; ++i)
			{
				select_default_icons[i].SetActiveEx(active);
			}
		}
		
		/// <summary>
		/// Maps tutorial aliases to on-screen targets; an unknown alias or a missing view returns
		/// null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if(buttonAlias == "ClickBtnStrengthen")
			{
				if(viewStrengthen != null) return viewStrengthen.btnStrengthenX1;
			}
			else if(buttonAlias == "ClickBtnStrengthenX5")
			{
				if(viewStrengthen != null) return viewStrengthen.btnStrengthenX5;
			}
			else if(buttonAlias == "ClickBtnRefine")
			{
				if(viewRefine != null) return viewRefine.btnRefine;
			}
			else if (buttonAlias == "IntroduceAlchemyArea1")
			{
				if (viewAlchemy != null) return viewAlchemy.tutorialArea1;
			}
			else if (buttonAlias == "IntroduceAlchemyArea2")
			{
				if (viewAlchemy != null) return viewAlchemy.tutorialArea2;
			}
			else if (buttonAlias == "IntroduceAlchemyArea3")
			{
				if (viewAlchemy != null) return viewAlchemy.tutorialArea3;
			}
			else if (buttonAlias == "IntroduceAlchemyArea4")
			{
				if (viewAlchemy != null) return viewAlchemy.tutorialArea4;
			}
			else if(buttonAlias == "IntroduceArea1")
			{
				return tutorialArea1;
			}
			else if(buttonAlias == "IntroduceStarLiftArea1")
			{
				if(viewStar != null) return viewStar.tutorialArea1;
			}
			else if(buttonAlias == "IntroduceStarLiftArea2")
			{
				if(viewStar != null) return viewStar.tutorialArea2;
			}
			else if(buttonAlias == "IntroduceStarLiftArea3")
			{
				if(viewStar != null) return viewStar.tutorialArea3;
			}
			else if(buttonAlias == "IntroduceStarLiftArea4")
			{
				if(viewStar != null) return viewStar.tutorialArea4;
			}
			else if(buttonAlias == "IntroduceStarLiftArea5")
			{
				if(viewStar != null) return viewStar.btn != null ? viewStar.btn.gameObject : null;
			}
			else if(buttonAlias == "WholeUI")
			{
				return gameObject;
			}
			return null;
		}
		
		/// <summary>
		/// Simulates tutorial clicks for the two strengthen buttons; the refine alias performs no
		/// action.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if(buttonAlias == "ClickBtnStrengthen")
			{
				if(viewStrengthen != null) viewStrengthen.OnClickStrengthenX1();
			}
			else if(buttonAlias == "ClickBtnStrengthenX5")
			{
				if(viewStrengthen != null) viewStrengthen.OnClickStrengthenX5();
			}
			else if(buttonAlias == "ClickBtnRefine")
			{
			}
		}

		/// <summary>
		/// Anchors for each label position. None and any unlisted position fall to Vector3.zero.
		/// The attribute cases index arrays by the label's index.
		/// </summary>
		protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index) {
			switch(pos) {
			case LabelPosition.StrengthenLevel:
				return viewStrengthen.strengthen_lv.arrow.cachedTransform.position;
			case LabelPosition.StrengthenAttributes:
				return viewStrengthen.strengthen_attr.arrow.cachedTransform.position;
			case LabelPosition.RefineLevel:
				return viewRefine.refine_lv.arrow.cachedTransform.position;
			case LabelPosition.RefineExtraSkill:
				return btnExtraAttrsTip.transform.position;
			case LabelPosition.RefineAttributes:
				return viewRefine.attrs[index].arrow.cachedTransform.position;
			case LabelPosition.EquipmentAlchemyLevel:
				return viewAlchemy.level.arrow.cachedTransform.position;
			case LabelPosition.EquipmentAlchemyAttrs:
				return viewAlchemy.attrs[index].arrow.cachedTransform.position;
			}

			return Vector3.zero;
		}
		
		/// <summary>
		/// The tab filter applies only on the alchemy tab, so on other tabs any hero holding an
		/// item in the same slot qualifies. The found uuid comes back in retExtraData, and the
		/// matching Refresh method updates the item, the hero and the panels.
		/// </summary>
		void OnClickShowHeroArrow(bool isNextHero) {
			int retHeroIndex = 0;
			long retExtraData = 0;
			if (FindHero(ref retHeroIndex, ref retExtraData, isNextHero, DataModel.tabType == TabType.Alchemy)) {
				var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(retExtraData);
				
				if (DataModel.tabType == TabType.Refine) {
					RefreshRefine(equipment);
				} else if (DataModel.tabType == TabType.Strengthen) {
					RefreshStrengthen(equipment);
				} else if (DataModel.tabType == TabType.StarLift) {
					RefreshStarLift(equipment);
				} else {
					RefreshAlchemy(equipment);
				}
			} else {
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.cant.find.hero"));
			}
		}
		
		/// <summary>
		/// Null means no filter. Any tab other than the three listed falls to the alchemy check.
		/// </summary>
		System.Func<DataItemEquipment, bool> GetFilter(bool needJudgingCondition) {
			if (!needJudgingCondition)
				return null;
			
			if (DataModel.tabType == TabType.Refine)
				return Bean<EquipmentMan>.Instance.CanEquipmentRefine;
			
			if (DataModel.tabType == TabType.Strengthen)
				return Bean<EquipmentMan>.Instance.CanEquipmentStrengthen;
			
			if (DataModel.tabType == TabType.StarLift)
				return Bean<EquipmentMan>.Instance.CanEquipmentLiftStar;

			return Bean<EquipmentMan>.Instance.CanEquipmentAlchemy;
		}
		
		/// <summary>
		/// Searches from the stored heroIndex for the slot of the current item and returns the
		/// found hero and equipment uuid through the ref parameters.
		/// </summary>
		bool FindHero(ref int retHeroIndex, ref long uuId, bool isNextHero, bool needJudgingCondition) {
			return heroFinder.FindHero(	                          
				isNextHero,
				heroIndex,
				ref retHeroIndex, 
				ref uuId,
				EquipmentMan.GetEquipmentIndex(DataModel.Equipment),
				GetFilter(needJudgingCondition)
			);
		}
		
		/// <summary>
		/// Set by OnEquipmentRefine and consumed by OnRefreshRefine.
		/// </summary>
		bool isClickToTopCallBack = false;
		#endregion
	}
}
