/*
 * Base view for an item icon: ShowDisplayIcon fills the sprite, title, attached data and
 * darken/transparent state from an IDisplayIcon. A click hands the data and the icon's rect to the
 * stored tip creator to open a tip window. Press, drag and scroll events pass to the enclosing
 * UIScrollView, so a list can still be scrolled from on top of an icon. Subclasses override the
 * virtual setters and ClearSpecial to add their own parts.
 */
using System;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 常见的道具展示模块：携带物品类型
	/// </summary>
	public class UIIcon : GUIView
	{
		public UISprite icon;
		public UILabel title;
		public UILabel labelCount;
		[HideInInspector]
		public UIScrollView scrollView;
		protected object data;
		#region IDisplayIcon
		protected TipCmdCreator tipCmdCreator;
		#endregion

		private void Start()
		{
			FindScrollView();
		}
		
		private void FindScrollView()
		{
			UIScrollView findResult = NGUITools.FindInParents<UIScrollView>(base.gameObject);
			// A scroll view already assigned is kept; otherwise the nearest one among the parents
			// is used.
			if (findResult != null && this.scrollView == null)
				this.scrollView = findResult;
		}

		private void OnPress(bool pressed)
		{
			if (scrollView != null)
				scrollView.Press(pressed);
		}
		
		private void OnDrag(Vector2 delta)
		{
			if (scrollView != null)
				scrollView.Drag();
		}
		
		private void OnScroll(float delta)
		{
			if (scrollView != null)
				scrollView.Scroll(delta);
		}

		protected void OnClick()
		{
			if (tipCmdCreator != null)
				Bean<UIMan>.Instance.NavigateShow(
					tipCmdCreator(data, UIUtils.WidgetRectInUIRoot(this.CacheGameObject))
					);
		}
		
		protected float TransparentAlpha(bool transparent)
		{
			return transparent ? 0.3f : 1;
		}

		protected virtual void SetDarken(bool darken)
		{
			icon.SetDarkenEx(darken);
			title.SetDarkenEx(darken);
		}

		protected virtual void SetTransparent(bool transparent)
		{
			var alpha = TransparentAlpha(transparent);
			icon.SetAlphaEx(alpha);
			title.SetAlphaEx(alpha);
		}

		protected virtual void SetHighlighted(bool highlighted)
		{
		}

		protected virtual void ClearSpecial()
		{
		}

		protected void SetTitle(string text)
		{
			title.SetTextEx(text);
		}

		protected void SetCount(int count, bool hideZeroCount = false, Func<int,string> countFormatter = null)
		{
			// Only an exact zero is hidden, and only when asked; the text is updated either way.
			var hidden = hideZeroCount && count == 0;
			labelCount.SetActiveEx(!hidden);
			var text = countFormatter == null ? count.ToString() : countFormatter(count);
			labelCount.SetTextEx(text);
		}
		
		protected void SetCount(string count)
		{
			labelCount.SetTextEx(count);
		}

		protected void SetIcon(string sprite)
		{
			SetIcon(icon, sprite);
		}

		protected void SetIcon(UISprite iconSprite, string sprite)
		{
			if (iconSprite == null)
				return;
			// An empty sprite name hides the sprite instead of clearing it.
			bool enabled = !sprite.IsNullOrEmpty();
			if (enabled)
			{
				iconSprite.SetSpriteEx(sprite);
			}
			iconSprite.enabled = enabled;
		}

		protected virtual void SetData(object data)
		{
			this.data = data;
		}

		public virtual void ShowDisplayIcon(IDisplayIcon displayIcon)
		{
			ClearSpecial();
			// A null icon still runs ClearSpecial but keeps the previous sprite, title, data and
			// tip creator.
			if (displayIcon == null)
				return;
			SetIcon(displayIcon.Icon);
			SetTitle(displayIcon.Title);
			if (displayIcon.Data != null)
				SetData(displayIcon.Data);
			// Status is a bit set, so darken and transparent can both apply at once.
			SetDarken((displayIcon.Status & DisplayIconStatus.Darken) != 0);
			SetTransparent((displayIcon.Status & DisplayIconStatus.Transparent) != 0);
			tipCmdCreator = displayIcon.CreateTipCmd;
		}
		
		/// <summary>
		/// 远征、礼品码奖励
		/// </summary>
		public void ShowData(object data, string iconTitle = null, bool showTips = false)
		{
			ClearSpecial();
			SetData(data);
			if (iconTitle != null)
				SetTitle(iconTitle);
			// Passing showTips as true keeps whatever tip creator was set before rather than
			// creating one.
			if (showTips == false)
				tipCmdCreator = null;
			if (data is ConfItemEquipment)
				labelCount.SetActiveEx(false);
		}

		public void ShowHeroData(ConfHero hero)
		{
			ClearSpecial();
			SetIcon(hero.MainIcon);
			SetTitle(hero.NameWithColor);
			if (labelCount != null)
				labelCount.SetTextEx("");
		}
	}
}
