/*
 * Shows one entry of a gift's contents as a list cell. Binding decides what a click on the inner
 * icon opens: heroes open the hero dialog, entries found in the equipment table open the equipment
 * dialog, and anything else falls back to the icon's own tip. A click on the cell itself goes to
 * ShowInfo, which picks a tip by goods type and shows the count.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIItemGiftContained : UIListItem
	{
		public UIUnifiedIcon icon;
		private ConfItemGift.GiftContainedItem containedItem = null;

		public override bool IsRightItemForData(object d)
		{
			return true;
		}

		protected override void OnStart()
		{
			InitEventHandler();
		}

		private void InitEventHandler()
		{
			UIEventUtils.OnClick(this, ShowInfo);
		}

		void OpenHeroInfo()
		{
			if (containedItem != null && containedItem.bonus != null) {
				HeroTool.OpenHeroInfoDialog(containedItem.bonus.bonus_id);
			}
		}

		void OpenEquipInfo()
		{
			if (containedItem != null && containedItem.bonus != null) {
				EquipmentTool.OpenEquipmentInfoFromShop(containedItem.bonus.bonus_id);
			}
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			containedItem = d as ConfItemGift.GiftContainedItem;
			// Tip settings and click handlers are reset first so a reused cell does not keep the
			// previous row's behaviour.
			icon.Params.SetShowTip(false).SetHasInfoDialog(false);
			icon.ResetOnClick();
			if (containedItem != null) {
				//英雄单独打开一个界面
				if (containedItem.bonus.bonus_type == EGoodsType.GOODS_HERO) {
					icon.OnClickIcon += OpenHeroInfo;
				}
				else {
					var equipment = Config.Get<ConfItemEquipment>(containedItem.bonus.bonus_id);
					if (equipment != null) {
						icon.OnClickIcon += OpenEquipInfo;
					}
					else {
						icon.Params.SetShowTip(true);
					}
				}
				icon.ShowEx(containedItem.bonus);
			}
		}

		void ShowInfo()
		{
			EGoodsType goodsType = containedItem.bonus.bonus_type;
			var confItem = Config.Get<ConfItem>(containedItem.bonus.bonus_id);
			// When up_float is positive, the count is shown as a range from bonus_count to
			// bonus_count plus up_float: 5 and 3 give "5-8".
			var addCount = containedItem.bonus.up_float;
			//添加数量
			var primiCount = containedItem.bonus.bonus_count;
			// Goods types other than item, cash, money and hero show no tip.
			switch(goodsType)
			{
			case EGoodsType.GOODS_ITEM:
				{
					if (containedItem.bonus.up_float > 0) {
						Bean<UITipMan>.Instance.ShowItemTipWithCount(confItem, (primiCount + "-" + (addCount + primiCount)), this.gameObject);
					}
					else {
						Bean<UITipMan>.Instance.ShowItemTipWithCount(confItem, primiCount.ToStringEx(), this.gameObject);
					}
					break;
				}
			case EGoodsType.GOODS_CASH:
			case EGoodsType.GOODS_MONEY:
				{
					if (containedItem.bonus.up_float > 0) {
						Bean<UITipMan>.Instance.ShowCurrencyTipWithCount(goodsType, (primiCount + "-" + (addCount + primiCount)), this.gameObject);
					}
					else {
						Bean<UITipMan>.Instance.ShowCurrencyTipWithCount(goodsType, primiCount.ToStringEx(), this.gameObject);
					}
					break;
				}
			case EGoodsType.GOODS_HERO:
				{
					ConfHero confHero = Config.Get<ConfHero>(containedItem.bonus.bonus_id);
					Bean<UITipMan>.Instance.ShowHeroTip(confHero, this.gameObject);
					break;
				}
			}
		}
	}
}
