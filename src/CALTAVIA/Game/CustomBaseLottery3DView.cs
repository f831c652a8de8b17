/*
 * Base for the per-type 3D panel of the lottery window. OnShow stores the SubLotteryController
 * that LotteryMoreWillGetDesc passes to CommonLotteryToolInstance, and every other member is an
 * empty virtual hook for subclasses.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class CustomBaseLottery3DView : GUIView
	{
		protected SubLotteryController controller;

		public virtual NextWillGetRet LotteryMoreWillGetDesc()
		{
			return CommonLotteryToolInstance.Get(this.controller).LotteryMoreWillGetDesc();
		}
		
		public virtual void SortRetItems(DataItem[] items)
		{
		}

		public virtual void ShowOnceResult(LotteryRetState ret)
		{
		}

		public virtual void ShowTenthResult(LotteryRetState ret)
		{
		}

		public virtual void OnInit()
		{
		}

		public void OnShow(SubLotteryController controller)
		{
			// The controller is stored before SubOnShow runs, so a subclass's show logic and
			// LotteryMoreWillGetDesc can use it.
			this.controller = controller;
			this.SubOnShow();
		}

		public virtual void SubOnShow()
		{
		}

		public virtual void OnRefresh()
		{
		}

		public virtual void OnHide()
		{
		}

		public virtual void OnPreviewClicked(List<object>[] objs)
		{
		}

	}
}
