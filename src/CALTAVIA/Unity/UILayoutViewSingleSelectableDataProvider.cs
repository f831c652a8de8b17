/*
 * Keeps a single selection as one index in the provider, instead of the items' own Selected flags,
 * with selection always on and multi-selection always off.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
	public class UILayoutViewSingleSelectableDataProvider : UILayoutViewDataProvider
	{
		/// <summary>
		/// -1 means nothing selected; the constructor does not range-check the initial index.
		/// </summary>
		int selectedIndex = -1;
		bool allowNonSelected;

		public UILayoutViewSingleSelectableDataProvider(IList list, int initSelectIndex = -1, bool allowNonSelected = false, UILayoutViewOption option = UILayoutViewOption.None) : base(list, option)
		{
			this.selectedIndex = initSelectIndex;
			this.allowNonSelected = allowNonSelected;
		}

		/// <summary>
		/// With no list yet (it comes later through Set) and nothing selected.
		/// </summary>
		public UILayoutViewSingleSelectableDataProvider(UILayoutViewOption option = UILayoutViewOption.None) : base(option)
		{
		}

		public override bool IsFeatureEnabled(UILayoutViewOption op)
		{
			if (op == UILayoutViewOption.Selectable) return true;
			else if (op == UILayoutViewOption.MultiSelectable) return false;
			else return base.IsFeatureEnabled(op);
		}

		public override bool IsSelectable(int index)
		{
			return index >= 0 && index < Count && !IsDisabled(index);
		}

		public override bool IsSelected(int index)
		{
			return selectedIndex == index;
		}

		public override void SetSelected(int index, bool selected, Action<int, bool> onChange = null)
		{
			if (selected && selectedIndex != index)
			{
				// The old index is reported as deselected before the new one is reported as
				// selected.
				if (onChange != null && selectedIndex >= 0) onChange(selectedIndex, false);

				selectedIndex = index;

				if (onChange != null) onChange(index, true);
				changed = true;
			}
			else if (!selected && allowNonSelected && selectedIndex == index)
			{
				selectedIndex = -1;
				if (onChange != null) onChange(index, false);
				changed = true;
			}
		}

		public void SetSelected(int index)
		{
			SetSelected(index, true);
		}

		public void UnselectAll()
		{
			if (selectedIndex >= 0)
			{
				// The flag is briefly forced on so clearing works regardless; no onChange is
				// passed, and changed is still set.
				var backup = allowNonSelected;
				allowNonSelected = true;
				SetSelected(selectedIndex, false);
				allowNonSelected = backup;
			}
		}
	}
}
