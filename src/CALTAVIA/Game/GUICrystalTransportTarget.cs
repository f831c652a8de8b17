/*
 * Side panel that lists active crystal transport carriers four to a page, sorted by the chosen
 * filter, and slides in or out when the switch button is pressed. OnInit wires the buttons and
 * sets the default sort, while OnShow and OnHide add and remove the carrier-disappear and
 * per-second handlers. Every redraw goes through OnClickPageButton, which fetches the sorted
 * carriers again, clamps the page and records the ids it shows. When a shown carrier disappears a
 * flag is set, and the next second tick redraws the page, so any number of disappearances within a
 * second cause one redraw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
	public class GUICrystalTransportTarget : GUIView
	{
		public UILabel titleLabel;
		
		public UILabel filterLabel;
		public BoxCollider filterBtn;
		public UILabel filterBtnLabel;
		
		public GUICrystalTransportTargetItem[] list;
		public GameObject btnLeft;
		public GameObject btnRight;
		public UILabel pageLabel;
		
		public GameObject btnSwitch;
		public UITransformStatus switchStatus;
		
		/// <summary>
		/// Kept as a float so that count / PageSize divides without truncation before rounding up;
		/// for example, 9 carriers give 2.25, which makes 3 pages.
		/// </summary>
		private const float PageSize = 4;
		
		private bool isShow = false;
		private int page = 0;
		private CrystalTransportFilterType filterType;
		/// <summary>
		/// Set only when a carrier on the current page disappears while the panel is open; the next
		/// second tick then redraws the page.
		/// </summary>
		private bool forceRefresh = false;
		/// <summary>
		/// Carrier ids on the page last drawn, checked by OnCarrierDisappear; cleared and refilled
		/// on each redraw.
		/// </summary>
		private List<PlayerId> nowPageCarrierIds = new List<PlayerId>();
		
		/// <summary>
		/// Clears the pending redraw and the tracked ids; called on show, on hide and before each
		/// redraw, so ids from an older page cannot trigger a redraw.
		/// </summary>
		private void ResetForceRefreshInfo()
		{
			forceRefresh = false;
			nowPageCarrierIds.Clear();
		}
		public void OnInit()
		{
			titleLabel.SetTextEx(Locale.L("ui_crystal_transport_target_list_title"));
			
			UIEventUtils.OnClick(btnSwitch, OnClickSwitchButton);
			UIEventUtils.OnClick(btnLeft, () => {OnClickPageButton(-1);});
			UIEventUtils.OnClick(btnRight, () => {OnClickPageButton(1);});
			UIEventUtils.OnClick(filterBtn, OnClickFilterButton);
			
			filterType = CrystalTransportFilterType.QualityDesc;
			page = 0;
			// Only updates the filter button label; the slots are first filled when the panel is
			// opened and OnRefresh redraws with a change of 0, which moves page 0 to 1 if carriers
			// exist.
			OnFilter();
		}
		/// <summary>
		/// OnShow and OnHide must be paired: each OnShow adds the handlers again, so a second call
		/// without OnHide would run them twice per event.
		/// </summary>
		public void OnShow()
		{
			ResetForceRefreshInfo();
			Bean<CrystalTransportMan>.Instance.OnCarrierDisappear += OnCarrierDisappear;
			Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTickEvent;
		}
		public void OnHide()
		{
			ResetForceRefreshInfo();
			Bean<CrystalTransportMan>.Instance.OnCarrierDisappear -= OnCarrierDisappear;
			Bean<TimeMan>.Instance.SecondTickEvent -= OnSecondTickEvent;
		}
		public void OnRefresh()
		{
			// When open, the current page is redrawn and the panel tweens to the shown position;
			// when closed, it tweens to the other position without a redraw.
			if (isShow)
			{
				OnClickPageButton(0);

				TweenPosition.Begin(this.gameObject, 0.3f, new Vector3(470f, 0, 0));
				switchStatus.SetStatus("2", true);
			}
			else
				{
				TweenPosition.Begin(this.gameObject, 0.3f, new Vector3(1022f, 0, 0));
				switchStatus.SetStatus("1", true);
			}
		}
		private void OnSecondTickEvent()
		{
			// The redraw waits for the tick and happens only while the panel is open.
			if (isShow && forceRefresh)
			{
				OnClickPageButton(0);
			}
		}
		private void OnCarrierDisappear(PlayerId carrierId)
		{
			if (isShow && nowPageCarrierIds.Contains(carrierId))
				forceRefresh = true;
		}
		private void OnClickSwitchButton()
		{
			isShow = !isShow;
			OnRefresh();
		}
		private void OnClickPageButton(int change)
		{
			ResetForceRefreshInfo();
			
			// change is -1, +1 or 0; 0 redraws the current page after clamping and is used after a
			// sort change or a refresh.
			page += change;
			
			List<DataCrystalTransportCarrier> carrierList = Bean<CrystalTransportMan>.Instance.GetActiveCarrierByFilterSort(filterType);
			int carrierListCount = carrierList.Count;
			
			int pageCount = Mathf.CeilToInt(carrierListCount / PageSize);
			// With no carriers the page is 0, the label shows 0/0, and every slot index below is
			// negative, so all slots are hidden. Otherwise the page is clamped to 1..pageCount;
			// for example, page 4 with 3 pages becomes 3.
			if (pageCount == 0)
			{
				page = 0;
			}
			else
			{
				if (page < 1)
				{
					page = 1;
				}
				else if (page > pageCount)
				{
					page = pageCount;
				}
			}
			
			pageLabel.SetTextEx(string.Format("{0}/{1}", page, pageCount));
			for (int i = 0, max = list.Length; i < max; ++i)
			{
				// Slot i of page p shows carrier (p-1)*4+i; for example, page 2, slot 1 shows
				// index 5.
				int index = (page - 1) * 4 + i;
				if (index < carrierListCount && index >= 0)
				{
					list[i].SetItem(carrierList[index]);
					list[i].SetActiveEx(true);
					// Only non-null entries are tracked for disappearance.
					if (carrierList[index] != null)
						nowPageCarrierIds.Add(carrierList[index].carrierID);
				}
				else
				{
					list[i].SetActiveEx(false);
				}
			}
		}
		
		private void OnClickFilterButton()
		{
			GUIPopupMenu.Cmd cmd = new GUIPopupMenu.Cmd();
			{
				// Anchors the popup at the lower-left bound of the filter button, converted to
				// screen space.
				cmd.mousePosition = PosTo2DPos(filterBtn.bounds.min);
				// The menu offers only these two sort options.
				cmd.AddItem(Locale.L("ui_crystal_transport_quality_desc"), OnQualityDesc);
				cmd.AddItem(Locale.L("ui_crystal_transport_faction_rank"), OnFactionRank);
			}
			Bean<UIMan>.Instance.NavigateShow(cmd);
		}
		
		/// <summary>
		/// Each sort handler stores the type, relabels the button and redraws the current page; the
		/// new order comes from GetActiveCarrierByFilterSort, which reads filterType.
		/// </summary>
		private void OnTimeLeftDesc()
		{
			filterType = CrystalTransportFilterType.TimeLeftDesc;
			OnFilter();
			OnClickPageButton(0);
		}
		private void OnTimeLeftAsc()
		{
			filterType = CrystalTransportFilterType.TimeLeftAsc;
			OnFilter();
			OnClickPageButton(0);
		}
		private void OnQualityDesc()
		{
			filterType = CrystalTransportFilterType.QualityDesc;
			OnFilter();
			OnClickPageButton(0);
		}
		private void OnQualityAsc()
		{
			filterType = CrystalTransportFilterType.QualityAsc;
			OnFilter();
			OnClickPageButton(0);
		}
		private void OnFightPowerDesc()
		{
			filterType = CrystalTransportFilterType.FightPowerDesc;
			OnFilter();
			OnClickPageButton(0);
		}
		private void OnFightPowerAsc()
		{
			filterType = CrystalTransportFilterType.FightPowerAsc;
			OnFilter();
			OnClickPageButton(0);
		}
		private void OnFactionRank()
		{
			filterType = CrystalTransportFilterType.FactionRank;
			OnFilter();
			OnClickPageButton(0);
		}
		
		/// <summary>
		/// Only changes the button text; a filter type without a case keeps the previous text.
		/// </summary>
		private void OnFilter()
		{
			switch (filterType)
			{
			case CrystalTransportFilterType.TimeLeftDesc:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_time_left_desc"));
				break;
			case CrystalTransportFilterType.TimeLeftAsc:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_time_left_asc"));
				break;
			case CrystalTransportFilterType.QualityDesc:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_quality_desc"));
				break;
			case CrystalTransportFilterType.QualityAsc:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_quality_asc"));
				break;
			case CrystalTransportFilterType.FightPowerDesc:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_fight_power_desc"));
				break;
			case CrystalTransportFilterType.FightPowerAsc:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_fight_power_asc"));
				break;
			case CrystalTransportFilterType.FactionRank:
				filterBtnLabel.SetTextEx(Locale.L("ui_crystal_transport_faction_rank"));
				break;
			}
		}
		
		private Vector3 PosTo2DPos(Vector3 pos)
		{
			// Returns Vector3.zero when no UI camera renders this object's layer, so the popup
			// then opens at screen coordinates (0,0).
			UICamera uiCamera = UICamera.FindCameraForLayer(this.gameObject.layer);
			if (uiCamera != null)
			{
				Camera cam = uiCamera.GetComponent<Camera>();
				return cam.WorldToScreenPoint(pos);
			}
			return Vector3.zero;
		}
	}
}
