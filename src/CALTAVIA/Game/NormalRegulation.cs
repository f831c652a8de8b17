using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 配合NormalRegulation组件使用。<br/>动态设置标题和详情
	/// </summary>
	public class NormalRegulation : MonoBehaviour
	{
		/// <summary>
		/// 标题
		/// </summary>
		public string titleLocale;

		/// <summary>
		/// 详情前缀<br/>
		/// 关卡规则 规则_ <br/>
		/// boss规则 规则_ <br/>
		/// 剧情影响 剧情_ <br/>
		/// </summary>
		public string detailLocalePrefix;

		protected void OnClick()
		{
			// Without a detail prefix there is nothing to show, so the click does nothing; a
			// disabled component also ignores clicks.
			if(base.enabled && (!string.IsNullOrEmpty(detailLocalePrefix)))
			{
				UIRegulationMan.ShowNormalRegulation(titleLocale,detailLocalePrefix);
			}
		}
	}
}
