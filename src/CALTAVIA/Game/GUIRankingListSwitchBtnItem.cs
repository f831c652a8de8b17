/*
 * Button that selects a ranking server type: clicking it while unselected reports its server type
 * through OnSwitchServerType, and Select mirrors the highlight object's active state.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIRankingListSwitchBtnItem : GUIView
	{
		public Collider btn;
		public GameObject select;

		private TopRankingListMan.RankServerType serverType;
		
		//CS注释：当选择服务器类型的时候调用的处理函数
		public FFAction<TopRankingListMan.RankServerType> OnSwitchServerType;

		public void Init(TopRankingListMan.RankServerType serverType)
		{
			this.serverType = serverType;

			btn.gameObject.OnClick(OnClickBtn);
		}

		public bool Select
		{
			get{ return select.activeSelf; }
			set{ select.SetActive(value); }
		}
		
		//CS注释：点击按钮的时候会调用此方法
		public void OnClickBtn() 
		{
			// Clicking the button that is already selected does nothing, and the callback may be
			// unset.
			if (!Select)
			{
				if (OnSwitchServerType != null)
					OnSwitchServerType(serverType);
			}
		}

	}
}
