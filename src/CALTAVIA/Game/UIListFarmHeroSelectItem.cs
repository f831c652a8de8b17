/*
 * List cell for choosing a hero to send farming. It shows the hero, the count of its fragments in
 * the main bag, and either a farming marker or a select button.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListFarmHeroSelectItem : UIListItem
	{

		public UIUnifiedIcon hero;
		public UILabel fragmentCount;
		public GameObject btnSelect;
		public GameObject heroFarming;

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			var data = d as GUIFarmHeroSelectList.FarmHeroSelectData;
			if (data != null)
			{
				hero.ShowEx(data.Hero);
				var relatedFragment = HeroUtils.GetHeroRelatedFragment(data.Hero.cfgId);
				// Every listed hero must have a fragment item, because the count below reads it
				// directly.
				Global.Assert(relatedFragment != null, " @数值大哥， 此英雄没有碎片，如果参与探索会让服务器崩溃的 " + data.Hero.cfgId);
				fragmentCount.SetTextEx(Bean<ItemMan>.Instance.GetItemCountWithCfgId(BagType.MAIN_PACK, relatedFragment.id));
				heroFarming.SetActiveEx(data.IsFarming);
				btnSelect.SetActiveEx(!data.IsFarming);
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			this.btnSelect.OnClick(OnSelectClicked);
		}

		public void OnSelectClicked()
		{
			var selectData = DataItem.data as GUIFarmHeroSelectList.FarmHeroSelectData;
			if (selectData != null && selectData.onHeroSelect != null)
			{
				// Hides the list before the callback runs with the hero's config id.
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFarmHeroSelectList);
				selectData.onHeroSelect(selectData.Hero.cfgId);
			}
		}
	}
}
