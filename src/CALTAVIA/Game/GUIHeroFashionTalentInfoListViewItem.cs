/*
 * Displays one talent line in the strengthen preview. ItemData pairs a fashion with an unlock
 * level, and the line is formatted from the locale string with that level and the fashion's talent
 * info.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroFashionTalentInfoListViewItem : CALTAVIA.Unity.UILayoutViewItem
	{
		public UILabel Description;

		public class ItemData
		{
			public DataHeroFashion Fashion;
			public int UnlockLevel;
		}

		ItemData Data_;

		#region Entry

		public override bool IsRightItemForData (object d, int level)
		{
			return d is ItemData;
		}

		protected override void OnItemDataUpdated (int i, object d)
		{
			var data = d as ItemData;
			if (data == null) { return; }
			Data_ = data;
			var fashion = Data_.Fashion;
			var lv = Data_.UnlockLevel;
			var fashionDesc = fashion.GetUnlockTalentInfo(lv);
			var desc = Locale.L("ui.hero.fashion.strengthen.preview.unlock.info", lv, fashionDesc);
			// Green once the fashion has reached the level, grey otherwise. With StrengthenLevel
			// 3, UnlockLevel 3 is green and 4 is grey.
			var color = fashion.StrengthenLevel >= lv ? UnityEngine.Color.green : UnityEngine.Color.gray;
			Description.SetTextEx(desc);
			Description.SetColorEx(color);
		}

		#endregion
	}
}
