/*
 * A layout-view row component that holds one item's data and its index in the provider, and passes
 * refresh, selection, disabling and click events to virtual hooks for subclasses. Its private
 * Start runs once behind a guard and is also called from the public entry points, so setup happens
 * even if Unity has not started the object yet. Refresh and UpdateItemData read the selected and
 * disabled state from the view's provider. The click, delete and finish paths first change
 * provider state and then queue animations on the view. The delete and finish animations mark the
 * item inactive when they end.
 */
using UnityEngine;
using System;

namespace CALTAVIA.Unity
{
	[RequireComponent(typeof(UIWidget))]
	public class UILayoutViewItem : GUIView
	{
		public GameObject selectMark;

		protected object data;
		public object Data
		{
			get
			{
				return data;
			}
		}

		protected int index;
		protected int itemIndex;
		protected UILayoutView layoutView;
		private bool started;
		private bool selected;
		private bool disabled;

		/// <summary>
		/// Keeps OnAlloc and OnDealloc paired: each runs only when the state actually flips.
		/// </summary>
		private bool alloc;

		private UIWidget widget;
		protected UIWidget Widget
		{
			get
			{
				return widget;
			}
		}

		private UIButtonColor buttonColor;

        public void UIWidgetUpdateAnchors()
        {
            if (Widget != null) Widget.UpdateAnchors();
        }

		protected bool Selected
		{
			get
			{
				return selected;
			}
		}

		protected bool Disabled
		{
			get
			{
				return disabled;
			}
		}

		private void Start()
		{
			// Guard so repeated calls do the component lookup and OnStart once.
			if (started) return;

			started = true;
			widget = GetComponent<UIWidget>();
			buttonColor = GetComponent<UIButtonColor>();
			// 注意： 大量数据可能出现未Start的情况
			OnStart();
		}

		protected virtual void OnStart()
		{
		}

		public void ClickItem()
		{
			Start();
			OnItemClick();
		}

		// data 使用的初始化功能
		public void SetLayoutView(UILayoutView view)
		{
			layoutView = view;
			Start();
		}

		public void Refresh()
		{
			Start();
			if (layoutView != null)
			{
				// Uses the index from the last UpdateItemData call.
				var data = layoutView.GetData();

				selected = data.IsSelected(index);
				disabled = data.IsDisabled(index);
			}

			OnItemRefresh(index, this.data);
			// init is true here, unlike ChangeSelect, so hooks can tell a refresh from a user
			// change.
			OnItemSelect(selected, true);
			OnItemDisabled(disabled);
		}


		public void UpdateItemData(int i, object d, int itemIdx)
		{
			Start();
			this.data = d;

			this.index = i;
			this.itemIndex = itemIdx;
			if (layoutView != null)
			{
				var data = layoutView.GetData();
				selected = data.IsSelected(i);
				disabled = data.IsDisabled(i);
			}
			// Unlike Refresh, this does not call the select or disabled hooks.
			OnItemDataUpdated(i, d);
		}

		public void AllocItem()
		{
			if (!alloc) OnAlloc();
			alloc = true;
		}

		public void DeallocItem()
		{
			if (alloc) OnDealloc();
			alloc = false;
		}

		public void ChangeSelect(bool select)
		{
			Start();
			// Changes only the view state; the provider is not touched.
			if (selected != select)
			{
				selected = select;
				OnItemSelect(select, false);
			}
		}


		// 重载接口方法
		public virtual bool IsRightItemForData(object d, int level)
		{
			return true;
		}
		protected virtual void OnItemRefresh(int i, object d)
		{
		}

		protected virtual void OnItemDataUpdated(int i, object d)
		{
		}

		protected virtual void OnItemSelect(bool select, bool init)
		{
			if (selectMark != null) selectMark.SetActive(select);
		}

		protected virtual void OnItemClick()
		{
			// Needs SetLayoutView to have been called first.
			var data = layoutView.GetData();

			if (data.IsFeatureEnabled(UILayoutViewOption.Foldable))
			{
				// Folding is allowed unless DisableFoldOrUnFold is set; with DisableManualFold
				// set, only an already folded item can be toggled, which unfolds it.
				if (this.data is IUILayoutViewDataFoldable &&
					!(this.data as IUILayoutViewDataFoldable).DisableFoldOrUnFold &&
					(!(this.data as IUILayoutViewDataFoldable).DisableManualFold || (this.data as IUILayoutViewDataFoldable).Folding))

					AddFoldAnimations(DefaultFoldAnimation);
			}

		}

		protected virtual void OnItemDisabled(bool disable)
		{
			ComponentExtension.SetDarkenEx(widget, disable);
			if (buttonColor!= null) buttonColor.SetState(disable ? UIButtonColor.State.Disabled : UIButtonColor.State.Normal, true);
		}

		protected virtual void OnAlloc()
		{
		}

		protected virtual void OnDealloc()
		{
		}

		// 便捷动画接口集合
		void OnDestroy()
		{
			DeallocItem();
		}

		//Fold 动画默认实现，使用Scale效果
		protected AnimationBase DefaultFoldAnimation(int i, bool fold)
		{
			// Fold passes scale (1,1) then (1,0); unfold passes (1,0) then (1,1).
			float targetScaleY = fold ? 1 : 0;
			return new ScaleAnimation(new LayoutItemAnimationTarget(layoutView, i), new Vector2(1, targetScaleY), new Vector2(1, 1 - targetScaleY), 0.3f, 0f, Curve.SteeperEaseOut).SetResetToOriginalAfterAnim(true, true);
		}

		//向右移出的动画，右移时间0.2s
		protected AnimationBase DefaultDeleteAnimation(int i)
		{
			// The x offset is half of panel width plus item width; e.g. 720 and 600 give 660.
			return new MoveAnimation(new LayoutItemAnimationTarget(layoutView, i), Vector2.zero, new Vector2((widget.panel.width + widget.width) / 2, 0), 0.2f, 0f, Curve.Linear);
		}

		//向右移出的动画，右移时间0.2s
		protected AnimationBase DefaultFinishAnimation(int i)
		{
			return new MoveAnimation(new LayoutItemAnimationTarget(layoutView, i), Vector2.zero, new Vector2((widget.panel.width + widget.width) / 2, 0), 0.2f, 0f, Curve.Linear);
		}


		protected void AddFoldAnimations(Func<int, bool, AnimationBase> itemAnimationCreator)
		{
			if (itemAnimationCreator == null) return;

			layoutView.ClearAnimation();

			// The callback fires for this item and for any siblings folded by the same call, and
			// each queues the animations for its own subtree.
			layoutView.GetData().ToggleFolding(index, (i, fold) => AddFoldAnimationsOfIndex(i, fold, itemAnimationCreator));
		}

		public void AddDefaultDeleteAnimation()
		{
			AddDeleteAnimation(DefaultDeleteAnimation);
		}

		protected void AddDeleteAnimation(Func<int, AnimationBase> itemAnimationCreator)
		{
			if (itemAnimationCreator == null) return;

			layoutView.ClearAnimation();
			// Animates only if Delete actually changed the item; this check also clears the
			// provider's changed flag.
			layoutView.GetData().Delete(index);
			if (layoutView.GetData().DataChanged())
			{
				var animation = itemAnimationCreator(index);
				if (animation != null)
				{
					var delayDataUpdate = new AnimationEventListener();
					delayDataUpdate.onFinish = (evt) =>
					{
						layoutView.SetLayoutDampingOn();
						layoutView.GetData().SetActive(index, false);
					};
					animation.AddAnimationListener(delayDataUpdate);

					layoutView.AddNonRelayoutAnimation(animation);
				}
			}
		}

		public void AddDefaultFinishAnimation()
		{
			AddFinishAnimation(DefaultFinishAnimation);
		}
		protected void AddFinishAnimation(Func<int, AnimationBase> itemAnimationCreator)
		{
			if (itemAnimationCreator == null) return;

			layoutView.ClearAnimation();
			layoutView.GetData().Finish(index);
			if (layoutView.GetData().DataChanged())
			{
				var animation = itemAnimationCreator(index);
				if (animation != null)
				{
					// Unlike delete, the data update waits until damping has finished.
					layoutView.DelayDataUpdateTillDampFinish();

					var delayDataUpdate = new AnimationEventListener();
					delayDataUpdate.onFinish = (evt) =>
					{
						layoutView.SetLayoutDampingOn();
						layoutView.GetData().SetActive(index, false);
					};
					animation.AddAnimationListener(delayDataUpdate);

					layoutView.AddNonRelayoutAnimation(animation);
				}
			}
		}

		private void AddFoldAnimationsOfIndex(int root, bool fold, Func<int, bool, AnimationBase> itemAnimationCreator)
		{
			var data = layoutView.GetData();

			int level = data.Level(root);
			var cur = root + 1;
			while (cur < data.Count)
			{
				// Reaching an item at the same or a lower level ends the subtree.
				if (data.Level(cur) <= level) return;

				if (data.IsActive(cur))
				{
					var folded = data.FoldedByUpperLevel(cur);

					// Animates only items whose visibility just changed: on fold, those whose
					// count has just reached 1; on unfold, those whose count has reached 0. Items
					// still hidden by another folded ancestor are skipped.
					if (fold && folded == 1)
					{
						var animation = itemAnimationCreator(cur, true);
						if (animation != null) layoutView.AddRelayoutAnimation(animation);
					}
					else if (!fold && folded == 0)
					{
						var animation = itemAnimationCreator(cur, false);
						if (animation != null) layoutView.AddRelayoutAnimation(animation);
					}
				}

				cur++;
			}
		}


		public bool isPressing = false;
	}
}
