/*
 * Displays one fashion in the fashion list: its quality-coloured hero name, portrait, equipped
 * mark, strengthen indicator and a tinted frame. A click forwards the last bound fashion to
 * FashionMain.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroFashionListViewItem : CALTAVIA.Unity.UILayoutViewItem
	{
		public GameObject EquipMark;
		public GameObject Indicator;
		public UIUnifiedIcon Icon;
		public UISprite Portrait;
		public UISprite Background;

		public GUIHeroFashion FashionMain;

		DataHeroFashion Data_;
		
		#region Entry
		
		public override bool IsRightItemForData (object d, int level)
		{
			return d is DataHeroFashion;
		}

		protected override void OnItemDataUpdated (int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			var fashion = d as DataHeroFashion;
			if (fashion == null) return;

			Data_ = fashion;
			
			var confFashion = fashion.ConfFashion;
			var coloredName = QualityColorTool.GetColoredStrFromLocaleAndQuality(fashion.ConfHero.name, confFashion.NameQuality);
			Icon.SetName(coloredName, UIUnifiedIcon.Kth._1);


			Portrait.SetSpriteEx(confFashion.PortraitPath);
			// Unowned fashions have both the portrait and the background darkened.
			Portrait.SetDarkenEx(!fashion.HasOwned);
			EquipMark.SetActiveEx(fashion.IsEquipped);
			Indicator.SetActiveEx(fashion.Strengthenable);
			Background.SetDarkenEx(!fashion.HasOwned);
			// frame_sprite is parsed as a colour from offset 0. The background's current alpha is
			// kept, so only the tint changes.
			var c = NGUIText.ParseColor(confFashion.frame_sprite, 0);
			c.a = Background.color.a;
			// Unowned fashions ignore the parsed colour and get a fixed dark grey of 0.125 per
			// channel, with an alpha of 1.
			Background.color = fashion.HasOwned ? c : new Color(0.125f, 0.125f, 0.125f);
		}

		#endregion

		protected override void OnItemClick ()
		{
			base.OnItemClick();
			// Data_ stays null until a DataHeroFashion has been bound.
			FashionMain.OnClickFashion(Data_);
		}
	}
}
