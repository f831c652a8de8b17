/*
 * Equipment-lottery 3D panel. It turns draw results into navigation commands for the equipment
 * result windows and opens the award preview dialog. On show it puts the configured scrutiny bonus
 * item's name into a label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class CustomEquip3DView : CustomBaseLottery3DView 
	{
		public UILabel forScrunityDesc;

		public override void ShowOnceResult(LotteryRetState ret)
		{
			var cmd = new GUIEquipmentLotteryResult.CmdResult(CmdID.CmdEquipmentLotteryResult);
			// A single draw shows only the first returned item, so ret.items needs at least one
			// entry.
			cmd.dataItem = CompoundDataItem.ToCompoundDataItem(ret.items[0]);
			cmd.lotteryType = LotteryMan.LotteryType.Equipment;
			Bean<UIMan>.Instance.NavigateShow(cmd,new UINodeEventListener(){
				onNodeFinish = (evt) => {
				}
			});
		}

		public override void ShowTenthResult(LotteryRetState ret)
		{
			var cmd = new GUIEquipmentLotteryResult.CmdResultList(CmdID.CmdEquipmentLotteryResultList);
			cmd.dataItems = CompoundDataItem.ToCompoundDataItems(ret.items);
			cmd.lotteryType = LotteryMan.LotteryType.Equipment;
			// Only the ten-draw list asks the result window to play its reveal animation.
			cmd.playAnimation = true;
			Bean<UIMan>.Instance.NavigateShow(cmd,new UINodeEventListener(){
				onNodeFinish = (evt) => {
				}
			});
		}
		
		public override void OnPreviewClicked(List<object>[] objs)
		{
			// The preview data is passed unchanged to the award dialog command.
			Bean<UIMan>.Instance.NavigateShow(new GUIDialogAwardEx.CmdEquipmentLottery(objs, GUIDialogAwardEx.Type.EquipmentLottery, null, -1));
		}

		public override void SubOnShow()
		{
			var conf = Config.equipmentlotteryconst.forScrunityBonus;
			// The bonus item's display name comes from item config and goes into the localized
			// description text.
			string name = Config.Get<ConfItem>(conf.bonus_id,true).Name;
			forScrunityDesc.SetTextEx(Locale.L("ui.equipment.lottery.for.scrunity.desc",name));
		}
	}
}
