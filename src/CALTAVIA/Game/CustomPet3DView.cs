/*
 * Pet lottery presentation: single and ten-draw results open the equipment lottery result screens
 * with pet command IDs and the Pet lottery type, after the items are wrapped as compound data
 * items. The preview opens the reward dialog in pet mode, the result listeners' finish handlers do
 * nothing, and SubOnShow is empty.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using Object = System.Object;
	public class CustomPet3DView:CustomBaseLottery3DView
	{
		public UILabel forScrunityDesc;
		
		/// <summary>
		/// 展示一次的抽卡结果
		/// </summary>
		public override void ShowOnceResult(LotteryRetState ret)
		{
			//播放单抽界面
			Bean<UIMan>.Instance.NavigateShow(new GUIEquipmentLotteryResult.CmdResult(CmdID.CmdPetLotteryResult)
				{
					dataItem = CompoundDataItem.ToCompoundDataItem(ret.items[0]),
					lotteryType = LotteryMan.LotteryType.Pet,
				}, new UINodeEventListener()
				{
					onNodeFinish = evt =>
					{
					},
				});
		}

		/// <summary>
		/// 展示十连抽的结果
		/// </summary>
		public override void ShowTenthResult(LotteryRetState ret)
		{
			//播放十连抽界面
			Bean<UIMan>.Instance.NavigateShow(new GUIEquipmentLotteryResult.CmdResultList(CmdID.CmdPetLotteryResultList)
				{
					dataItems = CompoundDataItem.ToCompoundDataItems(ret.items),
					playAnimation = true,
					lotteryType = LotteryMan.LotteryType.Pet,
				}, new UINodeEventListener()
				{
					onNodeFinish = evt =>
					{
					},
				});
		}

		/// <summary>
		/// Unlike the gem view, it passes no quality names and -1 to the dialog.
		/// </summary>
		public override void OnPreviewClicked(List<Object>[] objs)
		{
			Bean<UIMan>.Instance.NavigateShow(new GUIDialogAwardEx.Cmd(objs,
				GUIDialogAwardEx.Type.PetLottery,
				null,
				-1,
				CmdID.CmdDialogAwardEx), null);
		}

		public override void SubOnShow()
		{
		}
	}
}
