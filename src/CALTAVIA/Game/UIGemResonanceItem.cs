/*
 * A list cell for one troop's gem slot on the resonance screen, identified only by troop and slot
 * index. Display and click both look up the equipped gem through ItemGemMan each time instead of
 * caching it. An equipped slot opens strengthening, an empty unlocked slot opens gem selection and
 * equips the pick, and a slot that is not unlocked does nothing when clicked.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIGemResonanceItem : UIListItem
	{
		public class ListItemData
		{
			public int troopIndex;
			public int gemSlotIndex;
		}

		public UIUnifiedIcon icon;
		public UILabel lockLabel;
		public UnityEngine.GameObject unequiped;

		protected override void OnStart()
		{
			base.OnStart();
		}

		public override bool IsRightItemForData(object d)
		{
			return d is ListItemData;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			ListItemData uilstitem_ListItemData = d as ListItemData;
			if (uilstitem_ListItemData != null)
			{
				DataItemGem equipedGemFromSlot = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(uilstitem_ListItemData.troopIndex, uilstitem_ListItemData.gemSlotIndex);
				if (equipedGemFromSlot != null)
				{
					icon.SetActiveEx(true);
					icon.ShowEx(equipedGemFromSlot);
					lockLabel.SetActiveEx(false);
					unequiped.SetActiveEx(false);
				}
				else
				{
					icon.SetActiveEx(false);
					int level = Bean<RoleMan>.Instance.GetLevel();
					int gemSlotUnlockMainHeroLevel = Bean<ItemGemMan>.Instance.GetGemSlotUnlockMainHeroLevel(uilstitem_ListItemData.gemSlotIndex);
					// With role level 20 and an unlock level of 25, the label shows 25 and the
					// unequipped marker stays hidden; at level 25 or above, the marker shows
					// instead.
					if (level < gemSlotUnlockMainHeroLevel)
					{
						lockLabel.SetActiveEx(true);
						lockLabel.SetTextEx(Locale.L("ui.gem.slot.unlock.resonance", gemSlotUnlockMainHeroLevel));
						unequiped.SetActiveEx(false);
					}
					else
					{
						unequiped.SetActiveEx(true);
						lockLabel.SetActiveEx(false);
					}
				}
			}
		}

		public void OnClick()
		{
			ListItemData listitemData = this.DataItem.data as ListItemData;
			if (listitemData != null)
			{
				DataItemGem equipedGemFromSlot = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(listitemData.troopIndex, listitemData.gemSlotIndex);
				if (equipedGemFromSlot != null)
				{
					// The resonance screen is hidden through navigation before the strengthen
					// screen opens.
					Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemResonance, null, false);
					GemTool.OpenGemStrength(equipedGemFromSlot);
				}
				else
				{
					// The troop hero is fetched before the chooser opens and is captured by the
					// callback, which equips the picked gem to that hero at the slot's position
					// index; a null pick equips nothing.
					DataHero troopHero = Bean<HeroMan>.Instance.GetTroopHero(listitemData.troopIndex);
					if (Bean<ItemGemMan>.Instance.IsGemSlotUnlock(listitemData.gemSlotIndex, Bean<RoleMan>.Instance.GetLevel()))
					{
						GemTool.OpenGemChoose(listitemData.troopIndex, listitemData.gemSlotIndex, delegate(DataItemGem o)
						{
							if (o != null)
							{
								int posIndex = Bean<ItemGemMan>.Instance.GetPosIndex(listitemData.troopIndex, listitemData.gemSlotIndex);
								Bean<ItemGemMan>.Instance.CommitPutOnGem(o.uuid, posIndex, troopHero.uuid);
							}
						});
					}
				}
			}
		}
	}
}
