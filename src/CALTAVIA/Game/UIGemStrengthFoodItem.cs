/*
 * A selectable list cell for a gem offered as strengthening material, showing its icon, base
 * attributes and the experience it provides.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIGemStrengthFoodItem : UIListItem
	{
		public class ItemData
		{
			public bool isChoosen;
			public DataItemGem gem;
			public Action<ItemData> onChoose;
		}

		public GUIIconInOne icon;
		public UIToggle choosen;
		public GUIGemBaseAttribute attrs;
		public UILabel expProvide;

		protected override void OnStart()
		{
			base.OnStart();
			UIEventUtils.OnClick(choosen, OnChoosenClicked);
		}

		private void OnChoosenClicked()
		{
			if (this.DataItem != null)
			{
				ItemData itemData = this.DataItem.data as ItemData;
				if (itemData != null)
				{
					// The flag is flipped before onChoose runs and the toggle is set afterwards,
					// so the toggle shows whatever isChoosen holds once the callback returns,
					// including any change the callback makes.
					itemData.isChoosen = !itemData.isChoosen;
					if (itemData.onChoose != null)
						itemData.onChoose(itemData);
					choosen.value = itemData.isChoosen;
				}
			}
		}

		public override bool IsRightItemForData(object d)
		{
			return d is ItemData;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			ItemData itemData = d as ItemData;
			if (itemData != null)
			{
				icon.Show(itemData.gem, false);
				choosen.value = itemData.isChoosen;
				attrs.SetValues(itemData.gem);
				expProvide.SetTextEx(Locale.L("ui.gem.exp.provide", GemTool.GetItemExpProvide(itemData.gem)));
			}
		}
	}
}
