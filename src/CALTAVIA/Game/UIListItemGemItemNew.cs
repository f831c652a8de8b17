/*
 * A bag list entry for one gem slot, accepted only when the slot holds a DataItemGem. On each
 * update it caches the slot and gem, then fills in the attributes, icon and equip info. Its
 * level-up, grade-up and exchange buttons are gated by module access and open the matching GemTool
 * screens. Clicking the entry itself sends an OnClickItem event with the gem through the slot's
 * bag info.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIListItemGemItemNew : UILayoutViewItem
	{
		public GUIGemBaseAttribute baseAttrs;
		public UILabel gemEquipInfo;
		public GUIIconInOne icon;
		public UIFunctionButton btnExpand;
		public UnityEngine.GameObject btnLevelup;
		public UnityEngine.GameObject btnGradeup;
		public UnityEngine.GameObject btnExchange;
		private DataBagSlot slot;
		private DataItemGem dataGem;

		/// <summary>
		/// Looked up from the current slot on every read, so it follows whichever slot the entry
		/// last received.
		/// </summary>
		private BagItemInfo BagInfo
		{
			get
			{
				return ItemTool.GetBagInfo(slot);
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			btnGradeup.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_SYNTH, OnGradeupClicked);
			btnLevelup.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_LEVELUP, OnLevelupClicked);
			btnExchange.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_EXCHANGE, OnExchangeClicked);
			base.gameObject.OnClick(delegate
			{
				BagInfo.SendEvent("OnClickItem", dataGem);
			});
			btnExpand.OnInit();
		}

		public override bool IsRightItemForData(object d, int level)
		{
			DataBagSlot dataBagSlot = d as DataBagSlot;
			return dataBagSlot != null && dataBagSlot.dataItem is DataItemGem;
		}

		protected override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			slot = (d as DataBagSlot);
			if (slot == null)
			{
				return;
			}
			dataGem = (slot.dataItem as DataItemGem);
			if (dataGem != null)
			{
				baseAttrs.SetValues(dataGem);
				// Gems that only provide experience get no equip line and no expand button. Other
				// gems show the expand button reset to closed, the equipping hero's name if there
				// is one, and grade-up only when the gem is composable.
				if (dataGem.IsExpProvider())
				{
					gemEquipInfo.SetActiveEx(false);
					btnExpand.SetActiveEx(false);
				}
				else
				{
					btnExpand.SetActiveEx(true);
					btnExpand.SetClosing();
					DataHero equippedGemHero = Bean<ItemGemMan>.Instance.GetEquippedGemHero(dataGem.uuid);
					if (equippedGemHero != null)
					{
						gemEquipInfo.SetActiveEx(true);
						gemEquipInfo.SetTextEx(Locale.L("ui.equipment.equipped.on", equippedGemHero.Name));
					}
					else
					{
						gemEquipInfo.SetActiveEx(false);
					}
					btnGradeup.SetActiveEx(dataGem.IsComposeAble());
				}
				icon.Show(dataGem, false);
			}
			else
			{
				LogMan.Crash("the item data is null", new object[0]);
			}
		}

		public void OnLevelupClicked()
		{
			GemTool.OpenGemStrength(dataGem);
		}

		public void OnExchangeClicked()
		{
			GemTool.OpenGemExchange(dataGem);
		}

		public void OnGradeupClicked()
		{
			GemTool.OpenGemCompose(dataGem);
		}
	}
}
