/*
 * Draws one title above the hero, either as an animation loaded into animTitleRoot or as a name on
 * a quality background, and hides the root when the id has no config. Show records the key and
 * cancels any load pending under it, and Destroy cancels under the last recorded key.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUITitleModel : GUIView
	{
		public GameObject root;
		public GameObject titleShowLow;
		public UILabel titleLabel;
		public GameObject[] titleBgSprites;
		public GameObject animTitleRoot;
		private int aniKey = 0;

		public void Show(int titleId, int oneKey, bool is3D = false)
		{
			aniKey = oneKey;
			Bean<UITitleMan>.Instance.ClearWaitAnimTitle(oneKey);
			ConfTitle conf = Config.Get<ConfTitle>(titleId, false);
			if (conf != null)
			{
				root.SetActiveEx(true);
				if (conf.show_type == TitleShowType.TITLE_SHOW_TYPE_ANIMATOR)
				{
					titleShowLow.SetActiveEx(false);
					if (animTitleRoot != null) animTitleRoot.ClearAllChild();
					if (animTitleRoot != null)
					{
						if (is3D) Bean<UITitleMan>.Instance.TryShowAnimTitleIn3D(oneKey, animTitleRoot, conf.bundle_name, true);
						else Bean<UITitleMan>.Instance.TryShowAnimTitle(oneKey, animTitleRoot, conf.bundle_name, false);
					}
				}
				else
				{
					titleShowLow.SetActiveEx(true);
					titleLabel.SetTextEx(conf.Name);
					int item = conf.quality;
					for (int i = 0, max = titleBgSprites.Length; i < max; i ++) titleBgSprites[i].SetActiveEx(false);
					// Quality 1 maps to titleBgSprites[0]; out-of-range quality shows no
					// background.
					if (item > 0 && item <= titleBgSprites.Length) titleBgSprites[item - 1].SetActiveEx(true);
					if (animTitleRoot != null) animTitleRoot.ClearAllChild();
				}
			}
			else
			{
				root.SetActiveEx(false);
				if (animTitleRoot != null) animTitleRoot.ClearAllChild();
			}
		}

		public void Destroy()
		{
			Bean<UITitleMan>.Instance.ClearWaitAnimTitle(aniKey);
			if (animTitleRoot != null) animTitleRoot.ClearAllChild();
			root.SetActiveEx(false);
		}
	}
}
