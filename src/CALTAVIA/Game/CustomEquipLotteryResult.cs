/*
 * Fills the equipment lottery result panel for one drawn item. Equipment and equipment fragments
 * switch the description to status "2" and show suit info for the equipment they resolve to. Other
 * item types use status "1" and the item's plain description.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class CustomEquipLotteryResult : CustomBaseLotteryResult
	{
		public UITransformStatus descStatus;
		public GUIEquipmentInfoDetailSuit suitInfo;

		public UILabel baseAttriDesc;

		public override void RefreshAttr(CompoundDataItem data)
		{
			var dataItem = data.dataItem;
			ConfItemEquipment equip = null;
			switch(dataItem.Type)
			{
				case ConfItem.Type.ITEM_TYPE_EQUIPMENT:
					descStatus.SetStatus("2",true);
					equip = dataItem.Conf as ConfItemEquipment;
					suitInfo.Refresh(equip);
					break;
				case ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL:
					descStatus.SetStatus("2",true);
					// A fragment is resolved to the equipment it targets, so its suit and
					// attribute text show as they would for the whole piece.
					var conf = dataItem.Conf as ConfItemEquipmentFragment;
					equip = Config.Get<ConfItem>(conf.target_equipment_id,true) as ConfItemEquipment;
					suitInfo.Refresh(equip);
					break;
				default:
					descStatus.SetStatus("1",true);
					break;
			}

			// equip is null for other item types, and also when a cast or lookup yields no
			// ConfItemEquipment; in either case the item's own description is shown.
			if(equip != null)
			{
				// Text from EquipmentTool for this equipment id, called with 1 as its second
				// argument.
				string strenAttri = EquipmentTool.GetStrengthenAttrAddValueTotal(equip.id,1);
				baseAttriDesc.SetTextEx(strenAttri);
			}
			else
			{
				baseAttriDesc.SetTextEx(dataItem.Desc);
			}
		}
	}
}
