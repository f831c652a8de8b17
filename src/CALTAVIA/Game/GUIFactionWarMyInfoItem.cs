/*
 * Shows one resource point slot in the player's own info panel, in one of three states set through
 * a transform status. A slot given a position remembers it. Clicking such a slot selects that area
 * and map in FactionWarMan and opens the map window. Slots set without a position do nothing on
 * click.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarMyInfoItem : GUIView
	{
		public CALTAVIA.Unity.UITransformStatus switchStatus;
		public UILabel areaMapDesc;
		public UILabel resrcPtName;
		public UILabel lockedDesc;
		public Collider resrcPtBtn;
		public GameObject hint;

		private DataFactionWarResrcPtPosition position;

		private const string lockedStr = "ui.faction.war.my.locked";
		/// <summary>
		/// Static, so the locked text is built once and then shared by all items.
		/// </summary>
		private static string lockedDescStr = null;

		public void Init(int status)
		{
			SetActiveEx(true);
			InitLockedStr();
			switchStatus.SetStatus(status.ToString(), true);

			resrcPtBtn.OnClick(OnBtnClick);
			lockedDesc.SetTextEx(lockedDescStr);
		}

		private void InitLockedStr()
		{
			if(lockedDescStr == null)
			{
				// The locked text includes the VIP level at which the extra resource point slot
				// opens.
				lockedDescStr = Locale.L(lockedStr, new object[]{Bean<VIPMan>.Instance.GetPrivilegeOpenLevel(ConfVIP.PrivilegeType.FACTION_WAR_ADDITIONAL_RESRCPT_SLOT)});
			}
		}

		/// <summary> 
		/// Sets the content.
		/// </summary>
		/// <param name="status">Status.</param>
		/// 1表示已占领，2表示开放，但没有占领，3表示没开放
		/// <param name="pos">Position.</param>
		public void SetContent(int status, DataFactionWarResrcPtPosition pos = null, bool showHint = false)
		{
			switchStatus.SetStatus(status.ToString(), true);
			// A copy is kept so later changes to the caller's position do not move this slot's
			// click target. With no position, the labels keep their previous text.
			position = pos == null ? null : pos.Clone();
			if(pos != null)
			{
				areaMapDesc.SetTextEx(Bean<FactionWarMan>.Instance.GetMapName((FactionWarAreaType)pos.areaIndex, pos.mapIndex));
				resrcPtName.SetTextEx(Bean<FactionWarMan>.Instance.GetResrcPtName((FactionWarAreaType)pos.areaIndex, pos.mapIndex, pos.resrcPtIndex, false));
			}

			hint.SetActive(showHint);
		}

		private void OnBtnClick()
		{
			if(position != null)
			{
				Bean<FactionWarMan>.Instance.CurAreaType = (FactionWarAreaType)position.areaIndex;
				Bean<FactionWarMan>.Instance.CurMapIndex = position.mapIndex;
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarMap.Cmd());
			}
		}

		public void RefreshHint(bool show)
		{
			hint.SetActive(show);
		}
	}
}
