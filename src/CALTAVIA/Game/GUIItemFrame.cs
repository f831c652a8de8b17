/*
 * Keeps the item cell's quality frame hidden whatever icon it gets; its darken, alpha and
 * highlight calls do nothing.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIItemFrame : MonoBehaviour
	{
		public UISprite frameSprite;

		public void UpdateAsDisplayIcon(IDisplayIcon item)
		{
			// 作为道具，连级品质背景框一律不显示
			frameSprite.SetActiveEx(false);
		}

		public void SetDarken(bool darken)
		{
		}

		public void SetTransparent(float alpha)
		{
		}

		public void SetHighlighted(bool isHighlight)
		{
		}

	}
}
