/*
 * Displays one fashion suite in a list. It shows the suite name, its team attributes darkened
 * until the suite is active, and one portrait with a hero model per fashion; a click on a portrait
 * opens that fashion's info dialog. Portrait slots beyond the suite's fashion count have their
 * models hidden and their clicks cleared. Leaving the pool or being disabled hides the models of
 * the slots the suite uses.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroFashionSuiteListViewItem : CALTAVIA.Unity.UILayoutViewItem
	{
		[Serializable] // 套装人物页
		public class Portrait
		{
			public UILabel Name;
			public GameObject NoGainMark;
			public UISprite Thumbnail;
			public GUIHeroModel Model;
			public UITexture Rendered;

			public void Show (DataHeroFashion fashion)
			{
				if (fashion == null) return;
				// Unowned fashions tint the rendered model to 0.25 grey and show the not-gained
				// mark.
				var color = fashion.HasOwned ? Color.white : new Color(0.25f, 0.25f, 0.25f);
				Name.SetTextEx(fashion.Name);
				Model.ShowHero(fashion.ConfHero.id, 0, true);
				Rendered.SetColorEx(color);
				NoGainMark.SetActiveEx(!fashion.HasOwned);
			}
		}

		[Serializable] // 套装属性
		public class SuiteAttr
		{
			public UILabel Name;
			public UILabel Value;

			/// <summary>
			/// A null attribute hides both labels; otherwise the value is darkened unless darken is
			/// false.
			/// </summary>
			public void Show (ConfCommonAttrSetPack attr, bool darken = true)
			{
				var active = attr != null;
				Name.SetActiveEx(active);
				Value.SetActiveEx(active);
				if (!active) return;
				Name.SetTextEx(attr.AttrSetName);
				Value.SetTextEx(attr.AttrSetValue);
				Value.SetDarkenEx(darken);
			}
		}

		public UILabel SuiteName;
		public Portrait[] Portraits;
		public SuiteAttr[] SuiteAttrs;

		DataHeroFashionGallery Suite_;
		public CALTAVIA.Unity.UITransformStatus PortraitStatus;

		protected override void OnDealloc ()
		{
			base.OnDealloc();
			// Reuses the disable path, so models are hidden when the item goes back to the pool.
			OnDisable();
		}

		void OnDisable ()
		{
			// Covers slots 0 to the fashion count; slots beyond it were already hidden by
			// RefreshPortraits.
			if (Suite_ != null) HideModels(0, Suite_.Fashions.Count);
		}
		
		#region Impl

		public override bool IsRightItemForData (object d, int level)
		{
			return d is DataHeroFashionGallery;
		}

		protected override void OnItemDataUpdated (int i, object d)
		{
			var suite = d as DataHeroFashionGallery;
			if (suite == null) return;

			Suite_ = suite;
			RefreshGallery();
		}

		#endregion

		void RefreshGallery ()
		{
			RefreshSuiteInfo();
			RefreshPortraits();
		}

		void RefreshSuiteInfo ()
		{
			var suite = Suite_;
			SuiteName.SetTextEx(suite.Name);

			var attrs = suite.TeamAttrs;
			var nattrs = Math.Min(SuiteAttrs.Length, attrs.Length);
			for (int i = 0; i < nattrs; ++ i) {
				var attrControl = SuiteAttrs[i];
				var attr = attrs[i];
				// Attribute values stay darkened while the suite is not Actived.
				attrControl.Show(attr, !suite.Actived);
			}
			// Leftover attribute rows get null, which hides them.
			for (int i = nattrs; i < SuiteAttrs.Length; ++ i) SuiteAttrs[i].Show(null);
		}

		void RefreshPortraits ()
		{
			var suite = Suite_;
			var fashions = suite.Fashions;
			var nfashions = fashions.Count;
			// The fashion count is used as the status text; for example, 3 fashions gives "3".
			PortraitStatus.SetStatus(nfashions.ToString());
			for (int i = 0; i < nfashions; ++ i) {
				var fashion = fashions[i];
				// Portraits needs at least as many entries as the suite has fashions.
				var ui = Portraits[i];
				ui.Show(fashion);
				// A per-iteration copy, so each closure gets its own slot index instead of the
				// shared loop variable.
				var index = i;
				var button = ui.Model.modelBtn;
				// Resetting first means a repeated data update replaces the handler instead of
				// adding one more.
				button.ResetOnClick();
				button.OnClick(() => OnClickPortrait(index, button));
			}
			HideModels(nfashions, Portraits.Length);
		}

		void HideModels (int from, int to)
		{
			for (int i = from; i < to; ++ i) {
				Portraits[i].Model.OnHide();
				var button = Portraits[i].Model.modelBtn;
				button.ResetOnClick();
			}
		}

		void OnClickPortrait (int index, UnityEngine.Collider c)
		{
			// Suite_ is read at click time, so the index resolves against whatever suite is
			// currently bound.
			var fashion = Suite_ != null ? Suite_.Fashions[index] : null;
			if (fashion == null) return;
			HeroTool.OpenFashionInfoDialog(fashion);
		}
	}
}
