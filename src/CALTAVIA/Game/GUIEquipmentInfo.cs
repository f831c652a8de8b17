/*
 * Shows one equipment item in a window, either a live owned item or a configuration entry looked
 * up by id. Callers open it with a Cmd whose action object runs on OnRefresh. Each action writes
 * the shared model, sets which buttons and tabs are visible, selects a tab, then refreshes the
 * left summary, the detail tab, the obtain-way tab and the hint markers. Those refreshes use the
 * detail panel and tab lists built in OnInit. Button handlers close the window and open other
 * equipment windows by the item's uuid, and tutorial hooks map aliases to buttons and actions.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIEquipmentInfo : GUIWindow
	{
		/// <summary>
		/// The caller picks one action class per opening context; OnRefresh runs it against this
		/// window, so the action alone decides the window's mode.
		/// </summary>
		public class Cmd : CmdBase
		{
			public ICmdAction<GUIEquipmentInfo> action;

			public Cmd() : base(CmdID.CmdEquipmentInfo)
			{
			}
		}

		/// <summary>
		/// Opened from the bag for a worn item: upgrade buttons are shown, tabs are hidden with the
		/// detail tab forced on, change and put-off buttons are hidden and hints are cleared.
		/// </summary>
		public class CmdActionOpenInBagEquipped : ICmdAction<GUIEquipmentInfo>
		{
			public int PosIndex;
			public DataItemEquipment Equipment;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				m.Equipment = Equipment;
				m.PosIndex = PosIndex;

				win.SetBtnStrengthenRefineVisible(true);
				win.SetTabsVisible(false);
				win.ChangeTab(0);
				win.SetBtnChangePutOffVisible(false);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.HideHit();
			}
		}

		/// <summary>
		/// Unlike the equipped variant, PosIndex is not written, so the model keeps whatever slot
		/// an earlier opening left there.
		/// </summary>
		public class CmdActionOpenInBagNotEquipped : ICmdAction<GUIEquipmentInfo>
		{
			public DataItemEquipment Equipment;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				m.Equipment = Equipment;

				win.SetBtnStrengthenRefineVisible(true);
				win.SetTabsVisible(false);
				win.ChangeTab(0);
				win.SetBtnChangePutOffVisible(false);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.HideHit();
			}
		}

		/// <summary>
		/// This is the only action that shows the change and put-off buttons and calls ShowHit.
		/// Those three depend on the PosIndex stored here.
		/// </summary>
		public class CmdActionOpenInTroopEquipped : ICmdAction<GUIEquipmentInfo>
		{
			public int PosIndex;
			public DataItemEquipment Equipment;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				m.Equipment = Equipment;
				m.PosIndex = PosIndex;

				win.SetBtnStrengthenRefineVisible(true);
				win.SetTabsVisible(false);
				win.ChangeTab(0);
				win.SetBtnChangePutOffVisible(true);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.ShowHit();
			}
		}

		/// <summary>
		/// From the equipment list the upgrade buttons are hidden, the tab bar is shown and the
		/// obtain-way tab, index 1, opens first.
		/// </summary>
		public class CmdActionOpenInEquipmentListEquipped : ICmdAction<GUIEquipmentInfo>
		{
			public int PosIndex;
			public DataItemEquipment Equipment;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				m.Equipment = Equipment;
				m.PosIndex = PosIndex;

				win.SetBtnStrengthenRefineVisible(false);
				win.SetTabsVisible(true);
				win.ChangeTab(1);
				win.SetBtnChangePutOffVisible(false);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.HideHit();
			}
		}

		public class CmdActionOpenInEquipmentListNotEquipped : ICmdAction<GUIEquipmentInfo>
		{
			public DataItemEquipment Equipment;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				// Every refresh method uses Equipment whenever it is non-null, so EquipmentId only
				// matters if Equipment is null.
				m.EquipmentId = 0;
				m.Equipment = Equipment;

				win.SetBtnStrengthenRefineVisible(false);
				win.SetTabsVisible(true);
				win.ChangeTab(1);
				win.SetBtnChangePutOffVisible(false);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.HideHit();
			}
		}

		/// <summary>
		/// Previews by configuration id. Equipment is nulled so every refresh reads
		/// ConfItemEquipment instead. TabIndex picks the opening tab, and ChangeTab ignores an
		/// out-of-range value.
		/// </summary>
		public class CmdActionOpenPreview : ICmdAction<GUIEquipmentInfo>
		{
			public int EquipmentId;
			public int TabIndex;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				m.EquipmentId = EquipmentId;
				m.Equipment = null;

				win.SetBtnStrengthenRefineVisible(false);
				win.SetTabsVisible(true);
				win.ChangeTab(TabIndex);
				win.SetBtnChangePutOffVisible(false);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.HideHit();
			}
		}

		/// <summary>
		/// Sets up like the preview, but the opening tab is fixed at 1, the obtain-way tab, and
		/// TabIndex is not read.
		/// </summary>
		public class CmdActionOpenObtainWay : ICmdAction<GUIEquipmentInfo>
		{
			public int EquipmentId;
			public int TabIndex;

			public void OnRefresh(GUIEquipmentInfo win)
			{
				var m = win.DataModel;
				m.EquipmentId = EquipmentId;
				m.Equipment = null;

				win.SetBtnStrengthenRefineVisible(false);
				win.SetTabsVisible(true);
				win.ChangeTab(1);
				win.SetBtnChangePutOffVisible(false);
				win.RefreshLeftPartEquipmentInfo();
				win.RefreshTabEquipmentInfo();
				win.RefreshTabObtainWay();
				win.HideHit();
			}
		}

		public GameObject btnClose;
		public UIUnifiedIcon icon;
		public UILabel score;
		public UILabel strengthen_level;
		public UILabel refine_level;
		public UILabel position;
		public UIToggle tabEquipmentInfo;
		public UIToggle tabObtainWay;
		public GameObject detail_info_obj;
		public GameObject detail_info_prefab;
		/// <summary>
		/// Not set in the inspector; InitView creates it from detail_info_prefab.
		/// </summary>
		private GUIEquipmentInfoDetailPanel detailPane;
		public GUIEquipmentObtainWayPanel obtainWayPane;
		public GameObject btnChange;
		public GameObject btnPutOff;
		public GameObject btnStrengthen;
		public GameObject btnRefine;
		public GameObject btnStarLift;
		public GameObject hint_change;
		public GameObject hint_strengthen;
		public GameObject hint_refine;
		public GameObject hint_star;
		public GameObject btnAlchemy;

		private readonly EquipmentInfoModel model = new EquipmentInfoModel();
		/// <summary>
		/// tabList and tabObjList are parallel: entry i is a toggle and the content it reveals (0
		/// for details, 1 for obtain way). ChangeTab relies on both keeping the same order.
		/// </summary>
		private readonly List<UIToggle> tabList = new List<UIToggle>();
		private readonly List<GameObject> tabObjList = new List<GameObject>();

		/// <summary>
		/// Exposed so the nested action classes can write the item, id and slot before the refresh
		/// calls read them.
		/// </summary>
		public EquipmentInfoModel DataModel
		{
			get { return model; }
		}

		protected override void OnInit()
		{
			InitView();
			InitEventHandler();
		}

		private void InitView()
		{
			// 初始化装备详情面板
			GameObject detailPanel = Object.Instantiate(detail_info_prefab);
			// The parent is assigned before the local values are reset, so position, rotation and
			// scale are relative to the holder and the panel sits at its origin at unit size.
			detailPanel.transform.parent = detail_info_obj.transform;
			detailPanel.transform.localPosition = Vector3.zero;
			detailPanel.transform.localRotation = Quaternion.identity;
			detailPanel.transform.localScale = Vector3.one;
			detailPane = detailPanel.GetComponent<GUIEquipmentInfoDetailPanel>();
			detailPane.OnInit();

			tabList.Add(tabEquipmentInfo);
			tabList.Add(tabObtainWay);
			tabObjList.Add(detail_info_obj);
			tabObjList.Add(obtainWayPane.gameObject);
		}

		private void InitEventHandler()
		{
			UIEventUtils.OnClick(btnChange, OnClickBtnChange);
			UIEventUtils.OnClick(btnPutOff, OnClickBtnPutOff);
			UIEventUtils.OnClick(tabEquipmentInfo, OnClickTabEquipmentInfo);
			UIEventUtils.OnClick(tabObtainWay, OnClickTabObtainWay);
			UIEventUtils.OnClick(btnClose, OnClickClose);

			UIEventUtils.OnAccessLimitedClick(btnStrengthen, ModuleName.MODULE_EQUIP_STRENGTHEN,
				OnClickBtnStrengthen);

			UIEventUtils.OnAccessLimitedClick(btnRefine, ModuleName.MODULE_EQUIP_REFINE,
				OnClickBtnRefine);

			UIEventUtils.OnAccessLimitedClick(btnStarLift, ModuleName.MODULE_EQUIP_STAR_UP,
				OnClickBtnStarLift);

			UIEventUtils.OnAccessLimitedClick(btnAlchemy, ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY, OnAlchemyClick);
			// Hides the alchemy button when the module is masked. SetBtnStrengthenRefineVisible
			// repeats this check on every opening.
			btnAlchemy.SetActiveEx(!Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY));
		}

		/// <summary>
		/// Closes the window first, then finds the troop index of the hero wearing this item and
		/// opens the selection window with that hero's level and the stored slot. Nothing opens if
		/// no hero is found.
		/// </summary>
		private void OnClickBtnChange()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentInfo);

			// 根据预览的装备ID，自动查一个推荐的位置，这番操作建立在装备的pos_index是推荐位置的基础上
			if (model != null && model.Equipment != null)
			{
				int troopIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(model.Equipment.uuid);
				DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
				if (hero != null) EquipmentTool.OpenSelectEquipmentWindow(hero.level, model.PosIndex);
			}
		}

		/// <summary>
		/// Commits the put-off for the stored slot when an item is present, then closes the window
		/// either way.
		/// </summary>
		private void OnClickBtnPutOff()
		{
			if (model.Equipment != null)
				Bean<EquipmentMan>.Instance.CommitPutOffEquipment(model.Equipment.uuid, model.PosIndex);

			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentInfo);
		}

		private void OnClickBtnStrengthen()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentInfo);
			if (model.Equipment != null) EquipmentTool.OpenEquipmentStrengthen(model.Equipment.uuid);
		}

		private void OnClickBtnRefine()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentInfo);
			if (model.Equipment != null) EquipmentTool.OpenEquipmentRefine(model.Equipment.uuid);
		}

		/// <summary>
		/// Only opens alchemy when the item reports CanAlchemy, and closes with Finish rather than
		/// NavigateHide. Otherwise a localized error is shown and the window stays open.
		/// </summary>
		private void OnAlchemyClick()
		{
			if (model.Equipment != null)
			{
				if (model.Equipment.CanAlchemy)
				{
					Finish();
					EquipmentTool.OpenEquipmentAlchemy(model.Equipment.uuid);
				}
				else
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.equipment.only.red.could.alchemy"));
				}
			}

		}

		private void OnClickBtnStarLift()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentInfo);
			if (model.Equipment != null) EquipmentTool.OpenEquipmentStarLift(model.Equipment.uuid);
		}

		private void OnClickTabEquipmentInfo()
		{
			ChangeTab(0);
		}

		private void OnClickTabObtainWay()
		{
			ChangeTab(1);
		}

		private void OnClickClose()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentInfo);
		}

		public void SetBtnStrengthenRefineVisible(bool visible)
		{
			btnStrengthen.SetActiveEx(visible);
			btnRefine.SetActiveEx(visible);
			btnStarLift.SetActiveEx(visible);
			// The alchemy button needs both the visible flag and an unmasked module. When visible,
			// it is darkened unless a live item with CanAlchemy is loaded, but it stays clickable,
			// and OnAlchemyClick shows the error message.
			btnAlchemy.SetActive(visible && !Bean<ModuleMan>.Instance.CheckModuleIsMask(ModuleName.MODULE_NAME_EQUIPMENT_ALCHEMY));
		    if (visible)
		    {
		        if (DataModel.Equipment != null && DataModel.Equipment.CanAlchemy)
		        {
		            btnAlchemy.SetDarkenEx(false);
                }
                else
		        {
		            btnAlchemy.SetDarkenEx(true);
                }
		    }
        }

		public void SetTabsVisible(bool visible)
		{
			tabEquipmentInfo.SetActiveEx(visible);
			tabObtainWay.SetActiveEx(visible);
		}

		public void SetBtnChangePutOffVisible(bool visible)
		{
			btnChange.SetActiveEx(visible);
			btnPutOff.SetActiveEx(visible);
		}

		public void ChangeTab(int index)
		{
			// An out-of-range index changes nothing and leaves the previous selection.
			// ChangeTab(1) turns toggle 1 on and activates the obtain-way pane, and turns toggle 0
			// off and hides the detail holder.
			if (index > -1 && index < tabList.Count)
			{
				for (int i = 0, cnt = tabList.Count; i < cnt; ++i)
				{
					if (i == index)
					{
						tabList[i].value = true;
						tabObjList[i].SetActiveEx(true);
					}
					else
					{
						tabList[i].value = false;
						tabObjList[i].SetActiveEx(false);
					}
				}
			}
		}

		private void ShowHit()
		{
			if (model.Equipment == null)
				return;

			// Folds the stored slot into a 1-based slot within one hero. If
			// equipment_count_per_hero_pos were 6, PosIndex 8 gives (7 % 6) + 1 = 2, and PosIndex
			// 6 gives (5 % 6) + 1 = 6.
			int posIndex = (model.PosIndex - 1) % Config.equipconst.equipment_count_per_hero_pos + 1;
			// Passes the folded slot and the current item's quality to EquipmentMan, which decides
			// whether the change hint shows. The other three hints come from EquipmentMan's checks
			// on the item itself.
			hint_change.SetActiveEx(Bean<EquipmentMan>.Instance.HasHighQualityEquipmentInPos(posIndex,
				model.Equipment.Quality));
			hint_refine.SetActiveEx(Bean<EquipmentMan>.Instance.CanEquipmentRefine(model.Equipment));
			hint_strengthen.SetActiveEx(Bean<EquipmentMan>.Instance.CanEquipmentStrengthen(model.Equipment));
			hint_star.SetActiveEx(Bean<EquipmentMan>.Instance.CanEquipmentLiftStar(model.Equipment));
		}

		private void HideHit()
		{
			hint_change.SetActiveEx(false);
			hint_refine.SetActiveEx(false);
			hint_strengthen.SetActiveEx(false);
			hint_star.SetActiveEx(false);
		}

		/// <summary>
		/// Live items are passed straight to the pane; otherwise the configuration entry for
		/// EquipmentId is passed.
		/// </summary>
		public void RefreshTabObtainWay()
		{
			if (model.Equipment != null)
			{
				obtainWayPane.SetObtainWay(model.Equipment);
			}
			else
			{
				ConfItemEquipment conf = Config.Get<ConfItemEquipment>(model.EquipmentId);
				obtainWayPane.SetObtainWay(conf);
			}
		}

		/// <summary>
		/// Same split as the obtain-way tab: the live item goes to the detail pane, otherwise the
		/// configuration entry for EquipmentId.
		/// </summary>
		public void RefreshTabEquipmentInfo()
		{
			if (model.Equipment != null)
			{
				detailPane.SetEquipmentDataItem(model.Equipment);
			}
			else
			{
				ConfItemEquipment conf = Config.Get<ConfItemEquipment>(model.EquipmentId);
				detailPane.SetEquipmentConf(conf);
			}
		}

		/// <summary>
		/// Live items show their real strengthen and refine levels out of their maxima.
		/// Configuration entries show a fixed baseline of 1 and 0 instead. If no entry is found for
		/// the id, the labels keep their previous text.
		/// </summary>
		public void RefreshLeftPartEquipmentInfo()
		{
			if (model.Equipment != null)
			{
				icon.Show(model.Equipment).SetName(EquipmentTool.GetEquipmentName(model.Equipment.uuid));
				score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(model.Equipment));
				strengthen_level.SetTextEx(string.Format("{0}/{1}",
					model.Equipment.StrengthenLevel,
					EquipmentTool.GetMaxEquipmentStrengthenLevel()));
				refine_level.SetTextEx(string.Format("{0}/{1}",
					model.Equipment.RefineLevel,
					model.Equipment.EquipmentConf.refine_max_level));
				position.SetTextEx(EquipmentTool.GetEquipmentPositionDesc(model.Equipment.EquipmentConf.equip_position));
			}
			else
			{
				ConfItemEquipment conf = Config.Get<ConfItemEquipment>(model.EquipmentId);
				if (conf != null)
				{
					// Equipment is always null on this branch, so conf.NameWithColor is the name
					// that gets shown.
					icon.Show(conf).SetName(model.Equipment != null ? model.Equipment.ShowNameWithColor : conf.NameWithColor);
					score.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcEquipmentScore(conf));
					strengthen_level.SetTextEx(string.Format("{0}/{1}", 1, EquipmentTool.GetMaxEquipmentStrengthenLevel()));
					refine_level.SetTextEx(string.Format("{0}/{1}", 0, conf.refine_max_level));
					position.SetTextEx(EquipmentTool.GetEquipmentPositionDesc(conf.equip_position));
				}
			}
		}

		/// <summary>
		/// Returns quietly if no Cmd is present. The tutorial trigger fires after the action, so
		/// any waiting step sees the window already filled.
		/// </summary>
		protected override void OnRefresh()
		{
			var c = GetCmd<Cmd>();
			if (c == null)
				return;

			if (c.action != null)
				c.action.OnRefresh(this);

			Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelEquipmentInfoShow");
		}

		/// <summary>
		/// Maps tutorial aliases to objects. Both alchemy aliases give the same button, the dungeon
		/// alias is passed on to the obtain-way pane, and unknown aliases return null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickBtnStrengthen")
			{
				return btnStrengthen;
			}
			if (buttonAlias == "ClickBtnRefine")
			{
				return btnRefine;
			}
			if (buttonAlias == "ClickBtnStarUp")
			{
				return btnStarLift;
			}
			if (buttonAlias == "ClickBtnAlchemy")
			{
				return btnAlchemy;
			}
			else if (buttonAlias == "IntroduceBtnAlchemy")
			{
				return btnAlchemy;
			}
			else if (buttonAlias == "ClickFirstDungeonObtainBtn")
			{
				if (obtainWayPane != null)
				{
					return obtainWayPane.GetButton(buttonAlias, param);
				}
			}
			return null;
		}

		/// <summary>
		/// Runs the same handlers a real click would. IntroduceBtnAlchemy does nothing here, though
		/// GetButton still returns the alchemy button for it.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickBtnStrengthen")
			{
				OnClickBtnStrengthen();
			}
			else if (buttonAlias == "ClickBtnRefine")
			{
				OnClickBtnRefine();
			}
			else if (buttonAlias == "ClickBtnStarUp")
			{
				OnClickBtnStarLift();
			}
			else if (buttonAlias == "ClickBtnAlchemy")
			{
				OnAlchemyClick();
			}
			else if (buttonAlias == "IntroduceBtnAlchemy")
			{
				return;
			}
			else if (buttonAlias == "ClickFirstDungeonObtainBtn")
			{
				if (obtainWayPane != null)
				{
					obtainWayPane.DoTutorialStep(buttonAlias, param);
				}
			}
		}
	}
}
