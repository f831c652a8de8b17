/*
 * Shows a hero's star rating with UISprites, either toggling one sprite per star or stretching a
 * single sprite to a multiple of its starting width. Raw star values become a quality and a
 * display count through the hero config, and the quality picks the sprite.
 */
using Client;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 常见的英雄星级展示
	/// </summary>
	public class UIHeroStars : GUIView
	{
		public UISprite[] stars;

		public bool useSingleSprite = false;

		private int singleSpriteWidth = 0;
		private int SingleSpriteWidth
		{
			get
			{
				// The first read records stars[0]'s width as the per-star unit, so later widths
				// are multiples of the original.
				OnInit();
				return singleSpriteWidth;
			}
		}

		/// <summary>
		/// 英雄的星级，此时，勾玉英雄的star从0开始，sp的这个sprite从1开始
		/// </summary>
		public void SetStarsNew(int starCount, bool petStar = false)
		{
			string singleSpriteName = null;
			// Pet stars skip the conversion: the count is used as given and the sprite name stays
			// null, so current sprites are left unchanged.
			if (!petStar)
			{
				var quality = Config.heroconst.GetHeroQualityByStar(starCount);
				starCount = Config.heroconst.GetHeroStarDisplayCount(starCount);
				singleSpriteName = Config.heroconst.GetHeroStarByQuality(quality, useSingleSprite);
			}
			if (useSingleSprite)
				SetStarsSingleSprite(starCount, singleSpriteName);
			else
				SetStarsMultiSprite(starCount, singleSpriteName);
		}

		public void OnInit()
		{
			if (useSingleSprite)
			{
				if (singleSpriteWidth == 0)
					singleSpriteWidth = stars[0].width;
			}
		}

		private void SetStarsMultiSprite(int starDisp, string spriteName)
		{
			int i = 0;
			// The first starDisp sprites are shown and the rest hidden; counts beyond the array
			// show all of them.
			for (; i < starDisp && i < stars.Length; i++)
			{
				if (!string.IsNullOrEmpty(spriteName))
				{
					stars[i].SetSpriteEx(spriteName);
				}
				stars[i].SetActiveEx(true);
			}
			for (; i < stars.Length; i++)
			{
				stars[i].SetActiveEx(false);
			}
		}

		private void SetStarsSingleSprite(int starCount, string spriteName)
		{
			if (!string.IsNullOrEmpty(spriteName))
			{
				stars[0].SetSpriteEx(spriteName);
			}
			// Negative counts give width 0; with a unit width of 20, three stars give 60.
			stars[0].width = Mathf.Max(0, starCount) * SingleSpriteWidth;
		}

		public void SetStarsImmediately(int starCount)
		{
			var quality = Config.heroconst.GetHeroQualityByStar(starCount);
			int starDisp = Config.heroconst.GetHeroStarDisplayCount(starCount);
			var spriteName = Config.heroconst.GetHeroStarByQuality(quality, useSingleSprite);
			SetStarsMultiSpriteImmediately(starDisp, spriteName);
		}

		private void SetStarsMultiSpriteImmediately(int starDisp, string spriteName)
		{
			int i = 0;
			for (; i < starDisp && i < stars.Length; i++)
			{
				SetSpriteImmediately(stars[i], spriteName);
				stars[i].SetActiveEx(true);
			}
			for (; i < stars.Length; i++)
			{
				stars[i].SetActiveEx(false);
			}
		}

		private void SetSpriteImmediately(UISprite sprite, string atlasAndSprite)
		{
			if (sprite == null || string.IsNullOrEmpty(atlasAndSprite))
				return;
			// An "atlas/name" string keeps only the part after the separator; strings with more
			// than one separator leave the sprite unchanged.
			var idx = atlasAndSprite.Split('/', '\\');
			if (idx.Length == 1)
			{
				sprite.spriteName = atlasAndSprite;
			}
			else if (idx.Length == 2)
			{
				sprite.spriteName = idx[1];
			}
		}
	}
}
