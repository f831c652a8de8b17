/*
 * Gem lottery presentation: its compose button opens the gem synthesis module, ten-draw items can
 * be reordered by GemLotteryController before display, and results go to the gem lottery result
 * screens. The ten-draw screen receives nextCount as its effect index, and the preview dialog
 * receives localized quality names.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class CustomGem3DView : CustomBaseLottery3DView
	{
		public GameObject btnCompose;

		public override void OnInit()
		{
			btnCompose.OnClick(()=>JumpTool.OpenModule(ModuleName.MODULE_NAME_GEM_SYNTH));
		}
		
		private int nextCount = 0;
		private int nextQuality = 0;
		private int nextlib = 0;
		
		/// <summary>
		/// Refreshes the prediction first, then reorders the items only when nextCount is between 1
		/// and 10 and nextQuality is positive; otherwise the items stay as received.
		/// </summary>
		public override void SortRetItems(DataItem[] items)
		{
			LotteryMoreWillGetDesc();
			if (nextCount > 0 && nextCount <= 10 && nextQuality > 0)
			{
				GemLotteryController.SortTenthLottery(items, nextlib, nextCount);
			}
		}
		
		public override void ShowOnceResult(LotteryRetState ret)
		{
			Bean<UIMan>.Instance.NavigateShow(new GUIGemLotteryResult.CmdResult()
			{
				gem = ret.items[0],
				bonus = ret.bonus,
			}, new UINodeEventListener()
			{
				onNodeFinish = evt =>
				{
				},
			});
		}

		public override void ShowTenthResult(LotteryRetState ret)
		{
			LotteryMoreWillGetDesc();
			Bean<UIMan>.Instance.NavigateShow(new GUIGemLotteryResult.CmdResultList()
			{
				gems = ret.items,
				gfxIndex = nextCount,
				bonus = ret.bonus,
				playAnimation = true,
			}, new UINodeEventListener()
			{
				onNodeFinish = evt =>
				{
				},
			}, true);
		}
		
		public override void OnPreviewClicked(List<object>[] objs)
		{
			// Holds one localized name for each configured quality short description, in the same
			// order.
			string[] greade = new string[Config.commonconst.common_quality_color_short_desc.Length];
			for (int i = 0; i < greade.Length; ++i)
			{
				greade[i] = Locale.L(Config.commonconst.common_quality_color_short_desc[i]);
			}
			Bean<UIMan>.Instance.NavigateShow(new GUIDialogAwardEx.Cmd(objs,
				GUIDialogAwardEx.Type.GemLotteryIllustrate,
				greade,
				5,
				CmdID.CmdDialogAwardEx), null);
		}
		
	}
}
