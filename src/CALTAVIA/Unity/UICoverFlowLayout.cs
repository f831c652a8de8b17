/*
 * Lays items out in one row or column, then scales each by its distance from the viewport centre
 * and re-depths it, so the centred item is largest and on top. Relayout pads both ends by half the
 * viewport minus half the first prototype, so the end items can be centred. ItemScale's scale and
 * offset decide visibility, scale, anchor shift and depth. When a drag ends, the projected
 * momentum picks the nearest large enough item, which is centred with a spring and reported
 * through ActDragFinished. Presses within centerInvterval seconds of centring are ignored.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{

	/// <summary>
	/// 水平或者垂直排列，同时以在中间的那个为cover
	/// </summary>
	public class UICoverFlowLayout : UIFlowLayout
	{
		/// <summary>
		/// Flipped on every disable after init; OnDragFinished uses it to mirror the chosen index.
		/// </summary>
		private bool itemsReverserd = false;
		/// <summary>
		/// Items scaled below this are deactivated.
		/// </summary>
		public float disappearScaleFactor;

	    /// <summary>
	    /// Children scaled below this cannot be chosen in OnDragFinished.
	    /// </summary>
	    public float tooSmallThreshold = 0.2f;
	    public Action<int> ActDragFinished;
	    /// <summary>
	    /// Seconds after CenterOn during which presses are ignored.
	    /// </summary>
	    public float centerInvterval = 0.5f;
	    public float centerBeginTime;

	    protected override void OnInit()
		{
			base.OnInit();
			if (list != null)
				list.onDragFinished = OnDragFinished;
			isInied = true;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			if (isInied)
				itemsReverserd = !itemsReverserd;
		}

        private bool isInied = false;

		protected override void OnPress(bool pressed)
		{
            if (Time.time - centerBeginTime > centerInvterval)
                base.OnPress(pressed);
		}

		public override void SetList(UIList list)
		{
			base.SetList(list);
			// list is dereferenced here, so it must not be null.
			list.renderMode = UIList.RenderMode.Widgets;
			horizontalAlign = HorizontalAlign.Center;
		}

		public override void Relayout()
		{
            Vector4 baseClipRegion = list.panel.baseClipRegion;
            int x = 0, y = 0;
            if (list.itemProtos != null && list.itemProtos.Length != 0)
            {
                UIListItem itemProto = list.itemProtos[0];
                if (itemProto != null)
                {
                    UIWidget widget = itemProto.Widget;
                    if (widget != null)
                    {
                        x = widget.width;
                        y = widget.height;
                    }
                }
            }
            if (Horizontal)
			{
				columns = 0;
                // Example: a clip 800 wide and items 200 wide give 300 padding on each side, so
                // item 0 is centred at scroll 0.
                padding.left = padding.right = (int) (baseClipRegion.z / 2f - x / 2f);
			}
            else
			{
				columns = 1;
                padding.top = padding.bottom = (int) (baseClipRegion.w / 2f - y / 2f);
			}
			base.Relayout();
		}
		
		protected override bool IsItemVisible(LayoutItem item)
		{
            if (list == null)
                return true;
            Rect itemRect;
            itemRect = default(Rect);
            Vector4 baseClipRegion = list.panel.baseClipRegion;
            float scrollPosition = list.ScrollPosition;
            float offset;
            float value = ItemScale(item, out offset);
            Rect rect = item.ToRect();
            // The same shift UpdateLayoutAnchors applies, truncated to whole pixels.
            offset = (int) (offset * (1f - value));
            if (Horizontal)
            {
                itemRect = new Rect(-scrollPosition, 0f, baseClipRegion.z, baseClipRegion.w);
                rect.xMin += offset;
                rect.xMax += offset;
            }
            else
            {
                itemRect = new Rect(0f, scrollPosition, baseClipRegion.z, baseClipRegion.w);
                rect.yMin += offset;
                rect.yMax += offset;
            }

            bool overlaps = itemRect.Overlaps(rect);
            return overlaps;
		}
		
		protected override void UpdateLayoutAnchors(LayoutItem item)
		{
			if (item.actualItem != null)
			{
				UIWidget widget = item.actualItem.Widget;
				
				if (widget != null)
				{
					float scrollOffset;
					float scale = ItemScale(item, out scrollOffset);

				    // too small, invisible.
				    if (scale < disappearScaleFactor)
				    {
                        widget.cachedGameObject.SetActive(false);
                        return;
				    }
                    else if (!widget.cachedGameObject.activeSelf)
				    {
                        widget.cachedGameObject.SetActive(true);
				    }

					widget.transform.localScale = new Vector3(scale, scale, 1);
					
					float tx = Horizontal ? scrollOffset : 0;
					float ty = Horizontal ? 0 : scrollOffset;

					// Larger items get higher depth: scale 0.8 with 10 items gives 800. The
					// layout's depth is kept above the highest item depth.
					int d = SetDepth(widget, (int) (scale * list.Count * 100)); // like a paper fan
				    if (d >= depth)
				        depth = d + 1;
					
					widget.leftAnchor.target = cachedTransform;
					widget.leftAnchor.relative = 0;
					// Moves the item toward the centre by offset·(1-scale); a centred item with
					// scale 1 does not move.
					widget.leftAnchor.absolute = (int) ((item.left) + tx * (1 - scale));
					
					widget.rightAnchor.target = cachedTransform;
					widget.rightAnchor.relative = 0;
					widget.rightAnchor.absolute = (int) ((item.left) + tx * (1 - scale) + item.width);
					
					widget.topAnchor.target = cachedTransform;
					widget.topAnchor.relative = 1;
					widget.topAnchor.absolute = (int) (-(item.top) - ty * (1 - scale));
					
					widget.bottomAnchor.target = cachedTransform;
					widget.bottomAnchor.relative = 1;
					widget.bottomAnchor.absolute = (int) (-(item.top) - ty * (1 - scale) - item.height);

					widget.UpdateAnchors();
					widget.Update();
				}
			}
		}

		/// <summary>
		/// all the items with a same depth is fps so LOW !
		/// </summary>
		private int SetDepth(UIWidget widget, int d)
		{
			// Shifts every widget in the hierarchy by the same amount, which keeps their relative
			// order, and returns the highest resulting depth.
			int rk = d;
			var oldD = widget.depth;
			var widgets = widget.GetComponentsInChildren<UIWidget>();
			foreach (var w in widgets)
			{
				w.depth += d - oldD;
				rk = Math.Max(rk, w.depth);
			}

			return rk;
		}
		
		/// <summary>
		/// the offset to center
		/// </summary>
		private float ItemScale(LayoutItem item, out float offset)
		{
			// offset is the distance along the scroll axis from the item centre to the viewport
			// centre. Scale falls linearly to 0 one viewport away. Example: width 800, scroll 0,
			// item left 700, width 200: offset -400, scale 0.5.
			float originalPos = list.ScrollPosition;
			Vector4 baseClipRegion = list.panel.baseClipRegion;
			if (Horizontal)
			{
				offset = -originalPos + baseClipRegion.z/2 - item.left - item.width/2f;
				return Mathf.Clamp01(1 - Mathf.Abs(offset)/baseClipRegion.z);
			}
			else
			{
				offset = originalPos + baseClipRegion.w/2 - item.top - item.height/2f;
				return Mathf.Clamp01(1 - Mathf.Abs(offset)/baseClipRegion.w);
			}
		}

		private void BeginSpring(Vector3 pos)
		{
			SpringPanel.Begin(list.panel.gameObject, pos, 5);
		}

		/// <summary>
		///  双击某卡牌使其居中
		/// </summary>
		public void CenterOn(int index, bool useSpring = true)
		{
			if (list != null && list.panel != null && items.Count > 0)
			{
                centerBeginTime = Time.time;
				// Out-of-range indices are clamped to the list.
				index = Mathf.Clamp(index, 0, items.Count-1);
				Vector3 oldLocalPos = Vector3.zero;
				if (Horizontal)
				{
					oldLocalPos.y = list.panel.transform.localPosition.y;
					int w = items[index].width;
					// The target item's size is used as the stride. Example: index 3 with width
					// 200 moves the panel by -600.
					float destPos = index * w;
					if (useSpring)
						BeginSpring(oldLocalPos - new Vector3(destPos, 0, 0));
					else
						list.ScrollTo(-destPos);
				}
				else
				{
					oldLocalPos.x = list.panel.transform.localPosition.x;
					int h = items[index].height;
					float destPos = index * h;
					if (useSpring)
						BeginSpring(oldLocalPos - new Vector3(0, destPos, 0));
					else
						list.ScrollTo(-destPos);
				}
			}
		}
		
		private void OnDragFinished()
		{
			if (list != null)
			{
				Vector3[] corners = list.panel.worldCorners;
				Vector3 center = (corners[2] + corners[0])*.5f;
				
				int nearestIdx = 0;
				float sqrLength = float.MaxValue;
				
				
				// The i-th child is paired with items[i].
				for (int i = 0, imax = transform.childCount; i < imax; ++i)
				{
					Transform t = transform.GetChild(i);
				    if (!t.gameObject.activeInHierarchy)
				        continue;
					
					// Damped momentum gives the expected travel; the centre is shifted against it,
					// so the item where the list will settle is chosen.
					Vector3 v = list.currentMomentum*list.momentumAmount;
					// 减速度
				    const float strength = 9f;
				    Vector3 fa = NGUIMath.SpringDampen(ref v, strength, 2f);
				    
					
					Vector3 bookingCenter = center - fa*0.01f;
					
					float curSqrLength = Vector3.SqrMagnitude(t.position - bookingCenter);
					// Strict < keeps the first of equally near items.
					if (curSqrLength < sqrLength && t.localScale.x >= tooSmallThreshold)
					{
						sqrLength = curSqrLength;
						nearestIdx = items[i].index;
					}
				}
				
				int index = itemsReverserd ? items.Count - nearestIdx - 1 : nearestIdx;
				CenterOn(index);
				
				if (ActDragFinished != null)
					ActDragFinished(index);
			}
		}
	}
}
