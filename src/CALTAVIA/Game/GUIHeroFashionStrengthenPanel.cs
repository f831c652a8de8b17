/*
 * Runs the strengthening view for the selected fashion. It shows the costs of the next level, a
 * before/after comparison of level and attributes, the next talent unlock, a max-level node, and a
 * preview dialog that lists the unlocked talents. OnInit creates the list storage. OnShow and
 * OnHide wire the two buttons and the OnStrengthenDone event. OnRefresh reloads the fashion from
 * the parent and closes the preview. A strengthen click checks ownership, max level and costs
 * before it commits, and the done event refreshes the panel and hands the result to the parent for
 * fly text.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroFashionStrengthenPanel : CALTAVIA.Unity.GUIView
	{
		public GameObject MaxLevelNode;
		public GameObject AttrbuteNode;
		public GameObject IconNode;
		public GameObject PreviewDialog;
		public GUIEquipmentAttrCompare LevelChange;
		public GUIEquipmentAttrCompare[] AttributeChanges;
		public UILabel UnlockDescription;
		public UIUnifiedIcon[] ItemIcons;
		public UIUnifiedIcon MoneyIcon;
		public UnityEngine.Collider StrengthenButton;
		public CALTAVIA.Unity.UIFlowView TalentInfoList;

		GUIHeroFashion Parent_;
		DataHeroFashion Fashion_;
		UnityEngine.Collider PreviewButton_;
		System.Collections.Generic.List<GUIHeroFashionTalentInfoListViewItem.ItemData> TalentInfoData_;
		CALTAVIA.Unity.UILayoutViewDataProvider TalentInfoDataProvider_;

		#region Life cycle

		public void OnInit (GUIHeroFashion parent)
		{
			Parent_ = parent;
			PreviewButton_ = parent.PreviewButton;
			TalentInfoData_ = new System.Collections.Generic.List<GUIHeroFashionTalentInfoListViewItem.ItemData>();
			TalentInfoDataProvider_ = new CALTAVIA.Unity.UILayoutViewDataProvider(CALTAVIA.Unity.UILayoutViewOption.None);
			{
				// Every cost icon shows a tooltip.
				for (int i = 0; i < ItemIcons.Length ; ++i) 	ItemIcons[i].Params.ShowTip = true;
			}
		}

		void OnDestroy ()
		{
			Parent_ = null;
			PreviewButton_ = null;
		}

		public void OnShow ()
		{
			PreviewButton_.OnClick(OnClickPreview);
			StrengthenButton.OnClick(OnClickStrengthen);

			HeroFashionMan.Instance.OnStrengthenDone += OnStrengthenDone;
		}

		public void OnHide ()
		{
			PreviewButton_.ResetOnClick();
			StrengthenButton.ResetOnClick();

			HeroFashionMan.Instance.OnStrengthenDone -= OnStrengthenDone;
		}

		public void OnRefresh ()
		{
			Fashion_ = Parent_.GetSelectedFashion();
			// The preview is closed on each refresh, so the talent list below is only built after
			// the user opens it again.
			this.PreviewDialog.SetActiveEx(false);
			RefreshStrengthenInfo();
			RefreshTalentInfoList();
		}
		
		#endregion

		void RefreshStrengthenInfo (bool refreshAttr = true)
		{
			var fashion = Fashion_;
			var inMaxStrengthened = fashion.HasMaxStrengthened;
			var interactable = fashion.HasOwned;
			// An unowned fashion keeps the button clickable but darkened; OnClickStrengthen
			// handles the redirect.
			StrengthenButton.SetDarkenEx(!interactable);
			MaxLevelNode.SetActiveEx(inMaxStrengthened);
			AttrbuteNode.SetActiveEx(!inMaxStrengthened);
			IconNode.SetActiveEx(!inMaxStrengthened);
			// At max level the cost, comparison and unlock sections are hidden, so their refreshes
			// are skipped; each of them reads the config for StrengthenLevel + 1.
			if (inMaxStrengthened) return;
			RefreshStrengthenCostIcons();
			if (refreshAttr) RefreshStrengthenVariations();
			RefreshStrengthenUnlockTalents();
		}

		void RefreshTalentInfoList ()
		{
			// The list is rebuilt only while the preview dialog is visible.
			if (!this.PreviewDialog.activeSelf) return;

			var fashion = Fashion_;
			var length = fashion.TalentAttrsListLength;
			var data = TalentInfoData_;
			data.Clear();
			for (int i = 0; i < length; ++ i) {
				// The index i is used as the unlock level, and only levels with unlocked info are
				// listed. For example, a length of 5 with levels 1 and 3 unlocked gives two rows.
				var unlocked = fashion.HasUnlockTalentInfo(i);
				if (!unlocked) continue;

				var item = ObjectPool<GUIHeroFashionTalentInfoListViewItem.ItemData>.Alloc();
				item.Fashion = fashion;
				item.UnlockLevel = i;
				data.Add(item);
			}
			TalentInfoDataProvider_.Set(data);
			// Each pooled item goes back to ObjectPool right after SetData hands the list to the
			// view.
			TalentInfoList.SetData(TalentInfoDataProvider_, true, true);

			var n = data.Count;
			for (int i = 0; i < n; ++ i) {
				var item = data[i];
				ObjectPool<GUIHeroFashionTalentInfoListViewItem.ItemData>.Dealloc(item);
			}
		}

		void RefreshStrengthenCostIcons ()
		{
			var curLevel = Fashion_.StrengthenLevel;
			var costs = Fashion_.ConfFashion.GetConfStrengthen(curLevel + 1).Costs;

			// Costs are clamped to the icon slots. With 3 icons and 2 costs, two icons are filled
			// and the third is cleared; costs beyond the last icon are not shown.
			var ncost = Math.Min(ItemIcons.Length, costs.Length);
			for (int i = 0; i < ncost; ++ i) {
				var icon = ItemIcons[i];
				var cost = costs[i];
				icon.ShowFractionEx(cost);
			}
			for (int i = ncost; i < ItemIcons.Length; ++ i) ItemIcons[i].Clear();
		}

		void RefreshStrengthenVariations ()
		{
			var fashion = Fashion_;
			var curLevel = fashion.StrengthenLevel;
			LevelChange.SetOldVal(curLevel);
			LevelChange.SetNewVal(curLevel + 1);
			var attrs = fashion.PersonalAttrs;
			var nextConf = fashion.ConfFashion.GetConfStrengthen(curLevel + 1);
			// Rows are paired by index: the i-th current attribute against the i-th next-level
			// attribute. A row with null on either side is hidden, and an attrset id mismatch is
			// logged but still shown.
			var ncompare = Math.Min(AttributeChanges.Length, nextConf.PersonalAttrs.Length);
			for (int i = 0; i < ncompare; ++ i) {
				var compareItem = AttributeChanges[i];
				var oldAttr = attrs[i];
				var newAttr = nextConf.PersonalAttrs[i];
				if (oldAttr == null || newAttr == null) {
					compareItem.SetActiveEx(false);
				} else {
					if (oldAttr.attrset_id != newAttr.attrset_id) {
						LogMan.Error("RefreshStrengthenInfo: attr index = {0}, now id = {1}, new id = {2}, 强化前后属性 id 不一致", i, oldAttr.attrset_id, newAttr.attrset_id);
					}
					compareItem.SetActiveEx(true);
					compareItem.SetTitle(newAttr.AttrSetName);
					compareItem.SetOldVal(oldAttr.AttrSetValue);
					compareItem.SetNewVal(newAttr.AttrSetValue);
				}
			}
			for (int i = ncompare; i < AttributeChanges.Length; ++ i) AttributeChanges[i].SetActiveEx(false);
		}

		void RefreshStrengthenUnlockTalents ()
		{
			var nextLevel = Fashion_.NextUnlockTalentLevel;
			var info = Fashion_.GetUnlockTalentInfo(nextLevel);
			// Null or empty unlock info hides the description.
			var active = !string.IsNullOrEmpty(info);
			UnlockDescription.gameObject.SetActiveEx(active);
			if (active) {
				var desc = Locale.L("ui.hero.fashion.strengthen.preview.unlock.info", nextLevel, info);
				UnlockDescription.SetTextEx(desc);
			}
		}

		void OnClickPreview ()
		{
			this.PreviewDialog.SetActiveEx(!this.PreviewDialog.activeSelf);
			// Rebuilds the list after the toggle; if the dialog has just been closed,
			// RefreshTalentInfoList returns at once.
			RefreshTalentInfoList();
		}

		void OnClickStrengthen ()
		{
			var fashion = Fashion_;
			var curLevel = fashion.StrengthenLevel;
			// The next-level costs are read before any check, even for unowned or max-level
			// fashions.
			var costs = fashion.ConfFashion.GetConfStrengthen(curLevel + 1).Costs;
			if (!fashion.HasOwned) {
				// An unowned fashion switches the parent to its info tab, opens the obtain-way tab
				// there, and then shows the error.
				Parent_.OnClickTab(GUIHeroFashion.Tab.Info, false);
				Parent_.InfoPanel.OnClickTabObtainWay();
				var desc = Locale.L("ui.hero.fashion.strengthen.strengthen.reject.not.owned");
				UIUtils.ShowSystemErrorMessage(desc);
			} else if (fashion.HasMaxStrengthened) {
				var desc = Locale.L("ui.hero.fashion.strengthen.panel.bar.max.level");
				UIUtils.ShowSystemErrorMessage(desc);
			} else if (!CostOrConditionCheckTool.CheckCostAndCondition(costs, true, 1)) return;
			else HeroFashionMan.Instance.CommitStrengthen(fashion.id);
		}

		void OnStrengthenDone (HeroFashionMan.CallbackArgs args)
		{
			// Passing false leaves the attribute comparison as it is; costs, visibility and unlock
			// text are redrawn.
			RefreshStrengthenInfo(false);
			RefreshTalentInfoList();
			Parent_.OnStrengthenDoneFlyText(args);
		}
	}
}
