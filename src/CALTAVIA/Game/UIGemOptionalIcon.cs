/*
 * A list cell for one optional gem slot, driven by an ItemData record placed in the list. On
 * update it shows or hides the gem icon and the add, erase and selected markers from that record's
 * flags. Clicks are passed to the record's callbacks with this cell, so the owning screen decides
 * what each action does.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIGemOptionalIcon : UIListItem
	{
		/// <summary>
		/// Per-cell record supplied by the list owner; gem may be null for an empty slot, and any
		/// callback may be left null, in which case that action does nothing.
		/// </summary>
		public class ItemData
		{
			public DataItemGem gem;
			public bool showAdd;
			public bool showErase;
			public bool selected;
			public Action<UIGemOptionalIcon> OnClicked;
			public Action<UIGemOptionalIcon> OnAddClicked;
			public Action<UIGemOptionalIcon, int> OnEraseClicked;
		}

		public GUIIconInOne icon;
		public UnityEngine.GameObject btnAdd;
		public UnityEngine.GameObject btnErease;
		public UnityEngine.GameObject selected;

		protected override void OnStart()
		{
			base.OnStart();
			// Only the add and erase buttons are wired here; the erase callback also receives the
			// cell's list index.
			UIEventUtils.OnClick(btnAdd, OnAddClicked);
			UIEventUtils.OnClick(btnErease, OnEraseClicked);
		}

		public override bool IsRightItemForData(object d)
		{
			return d is ItemData;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			ItemData uilstitem_ItemData = this.DataItem.data as ItemData;
			if (uilstitem_ItemData != null)
			{
				// A null gem hides only the icon; the add, erase and selected objects still follow
				// their flags, so an empty slot can still offer an add button.
				if (uilstitem_ItemData.gem == null)
				{
					icon.SetActiveEx(false);
				}
				else
				{
					icon.SetActiveEx(true);
					icon.Show(uilstitem_ItemData.gem, false);
				}
				btnAdd.SetActiveEx(uilstitem_ItemData.showAdd);
				btnErease.SetActiveEx(uilstitem_ItemData.showErase);
				selected.SetActiveEx(uilstitem_ItemData.selected);
			}
		}

		public void OnClick()
		{
			if (this.DataItem != null)
			{
				ItemData uilstitem_ItemData = this.DataItem.data as ItemData;
				if (uilstitem_ItemData != null && uilstitem_ItemData.OnClicked != null)
				{
					uilstitem_ItemData.OnClicked(this);
				}
			}
		}

		public void OnAddClicked()
		{
			if (this.DataItem != null)
			{
				ItemData uilstitem_ItemData = this.DataItem.data as ItemData;
				if (uilstitem_ItemData != null && uilstitem_ItemData.OnAddClicked != null)
				{
					uilstitem_ItemData.OnAddClicked(this);
				}
			}
		}

		public void OnEraseClicked()
		{
			if (this.DataItem != null)
			{
				ItemData uilstitem_ItemData = this.DataItem.data as ItemData;
				if (uilstitem_ItemData != null && uilstitem_ItemData.OnEraseClicked != null)
				{
					uilstitem_ItemData.OnEraseClicked(this, this.DataItem.index);
				}
			}
		}

		public void SetIconOnly(bool only)
		{
			icon.SetIconOnly(only);
		}
	}
}
