/*
 * Shows the info side of the hero fashion screen. It is a two-tab panel that switches between an
 * obtain-way list and a hero detail pane, and it also drives the parent's equip button and an
 * animation preview button. OnInit must run first, because it stores the parent and its equip
 * label. OnShow wires the clicks and the equip-done event, then opens the detail tab; OnHide
 * undoes each of those and closes the detail pane. OnRefresh copies the parent's selected fashion
 * into Fashion_, and every click and refresh method reads that field.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroFashionInfoPanel : CALTAVIA.Unity.GUIView
	{
		/// <summary>
		/// Tab values double as indices into TabButtons: ObtainWay is 0 and DetailInfo is 1, and
		/// OnClickTab matches buttons by that number.
		/// </summary>
		enum Tab { ObtainWay, DetailInfo }

		public UIToggle[] TabButtons;
		public GUIHeroObtainWayPanel ObtainWayPanel;
		public UnityEngine.Collider PlayAnimationButton;

		GUIHeroFashion Parent_;
		DataHeroFashion Fashion_;
		Tab SelectedTab_;

		/// <summary>
		/// Label taken from the parent in OnInit. Its game object is what ClickLimitTool registers
		/// for equip clicks.
		/// </summary>
		UILabel EquipButton_;

		#region Life cycle

		public void OnInit (GUIHeroFashion parent)
		{
			Parent_ = parent;
			EquipButton_ = parent.EquipButton;
			ObtainWayPanel.SetParentCmdId(CmdID.CmdHeroFashion);
		}

		void OnDestroy ()
		{
			Parent_ = null;
			EquipButton_ = null;
		}

		public void OnShow ()
		{
			ClickLimitTool.Add(EquipButton_.gameObject, OnClickEquip, ConfClickLimit.ButtonName.FashionCommitEquip);
			TabButtons[0].OnClick(OnClickTabObtainWay);
			TabButtons[1].OnClick(OnClickTabDetailInfo);
			PlayAnimationButton.OnClick(OnClickPlayAnimation);

			HeroFashionMan.Instance.OnEquipDone += OnEquipDone;

			// Opening the detail tab also navigates to cmdDetail, so the detail pane is visible
			// each time the panel is shown.
			OnClickTab(Tab.DetailInfo);
		}

		public void OnHide ()
		{
			ClickLimitTool.Remove(EquipButton_.gameObject);
			TabButtons[0].ResetOnClick();
			TabButtons[1].ResetOnClick();
			PlayAnimationButton.ResetOnClick();

			HeroFashionMan.Instance.OnEquipDone -= OnEquipDone;
			// The detail pane is opened through UIMan navigation and is not a child of this panel,
			// so it has to be hidden here explicitly.
			UIMan.Instance.NavigateHide(CmdID.CmdHeroInfoDetailOnFashion);
		}

		public void SetActive (bool active)
		{
			if (active) {
				// The detail pane is restored only if it was the selected tab; the obtain-way
				// panel follows this object's activation.
				if (SelectedTab_ == Tab.DetailInfo) UIMan.Instance.NavigateShow(cmdDetail);
			} else {
				UIMan.Instance.NavigateHide(CmdID.CmdHeroInfoDetailOnFashion);
			}
			gameObject.SetActiveEx(active);
		}

		public void OnRefresh ()
		{
			Fashion_ = Parent_.GetSelectedFashion();
			RefreshPlayAnimationButton();
			RefreshEquipButton();
			RefreshObtainWay();
			RefreshDetailInfo();
		}

		#endregion

		#region Button events

		public void OnClickTabObtainWay () { OnClickTab(Tab.ObtainWay); }

		void OnClickTabDetailInfo ()
		{
			OnClickTab(Tab.DetailInfo);
		}

		void OnClickTab (Tab tab)
		{
			SelectedTab_ = tab;
			int count = TabButtons.Length;
			for (int i = 0; i < count; ++i) {
				var tabButton = TabButtons[i];
				if (tabButton == null) continue;
				// Only the button whose index equals the tab's number is toggled on, and null
				// slots are skipped.
				tabButton.value = i == (int)tab;
			}
			switch (tab) {
			case Tab.ObtainWay:
				UIMan.Instance.NavigateHide(CmdID.CmdHeroInfoDetailOnFashion);
				ObtainWayPanel.gameObject.SetActiveEx(true);
				ObtainWayPanel.ScrollToTop();
				break;
			case Tab.DetailInfo:
				ObtainWayPanel.gameObject.SetActiveEx(false);
				UIMan.Instance.NavigateShow(cmdDetail);
				break;
			default:
				LogMan.Warning("ChangeTab: tab = {0}, unknown tab.", tab);
				break;
			}
		}

		void OnClickEquip ()
		{
			var fashion = Fashion_;
			// For an unowned fashion the button reads "obtain", so a click opens the obtain-way
			// tab instead of committing.
			if (!fashion.HasOwned) {
				OnClickTab(Tab.ObtainWay);
			} else {
				// An already equipped fashion sends 0 instead of its id; in that state
				// RefreshEquipButton labels the button put-off.
				var fid = fashion.IsEquipped ? 0 : fashion.id;
				HeroFashionMan.Instance.CommitEquip(fid);
				UITrackerMan.Instance.StartTrackHeroAttr(HeroMan.Instance.GetMain());
			}
		}

		void OnClickPlayAnimation ()
		{
			AnimPreloader.PreloadAndPlay(Fashion_.ConfFashion.animation_id);
		}

		void OnEquipDone (HeroFashionMan.CallbackArgs args)
		{
			RefreshEquipButton();
			Parent_.OnEquipDoneFlyText(args);
		}

		#endregion

		#region Refresh

		void RefreshPlayAnimationButton ()
		{
			var animId = Fashion_.ConfFashion.animation_id;
			// An animation_id of 0 or less hides the play button; the click handler passes the id
			// on unchanged.
			var interactable = animId > 0;
			PlayAnimationButton.gameObject.SetActiveEx(interactable);
		}

		void RefreshEquipButton ()
		{
			var label = Parent_.EquipButton;
			var desc = !Fashion_.HasOwned ? Locale.L("ui.common.title.obtain") :
				Fashion_.IsEquipped ? Locale.L("ui.hero.fashion.main.button.putoff") :
				Locale.L("ui.hero.fashion.main.button.puton");
			label.SetTextEx(desc);
		}

		void RefreshObtainWay ()
		{
			ObtainWayPanel.SetObtainWay(Fashion_.ConfHero);
		}

		void RefreshDetailInfo ()
		{
			// Rewrites the fashion in the detail pane's stored command, so the pane shows the
			// newly selected fashion.
			UIMan.Instance.UpdateCmd<GUIHeroDetailInfoPane.Cmd>(CmdID.CmdHeroInfoDetailOnFashion, cmd => cmd.fashion = Fashion_);
		}

		#endregion

		#region Commands

		/// <summary>
		/// One command instance per panel, reused by every NavigateShow call.
		/// </summary>
		GUIHeroDetailInfoPane.Cmd cmdDetail = new GUIHeroDetailInfoPane.Cmd(CmdID.CmdHeroInfoDetailOnFashion, GUIHeroDetailInfoPane.Mode.Fashion);

		#endregion
	}
}
