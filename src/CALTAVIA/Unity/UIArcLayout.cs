/*
 * Lays list items out on a circular arc around the list's centre, and turns the list's vertical
 * scroll position into a rotation along that arc. RelayoutAroundCenter works out the visible span,
 * the scroll distance per item (posGap), the end padding and the layout size. UpdateLayoutAnchors
 * then places each item with the sine and cosine of its current angle. With middleItemSelected,
 * scrolling snaps so that an item sits at the arc's middle; that item is toggled on and later
 * reported as a click when the list stops. Dragging also turns the arc, by the change in touch
 * angle around the panel centre. RelayoutAroundCenter must run before the angle and position
 * conversions, which divide by posGap, and posGap stays zero until it is set.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class UIArcLayout : UILayout
	{
		/// <summary>
		/// Distance in pixels from the list centre to each item's centre. Twice this value is added
		/// to minSize.
		/// </summary>
		public int radius = 100;
		public PolygonCollider2D polygonCollider;

		/// <summary>
		/// Degrees between neighbouring items. It is also the unit for turning angles into scroll
		/// distances.
		/// </summary>
		public float angleGap = 30;

		/// <summary>
		/// Angles run clockwise from straight up (0 is up, 90 is right), because x uses sin and y
		/// uses cos. RelayoutAroundCenter clamps both values to 0..360.
		/// </summary>
		public float angleFrom = 0;
		public float angleTo = 180;

		public bool middleItemSelected = true;
		/// <summary>
		/// selectedIndex is the item found at the middle by UpdateLayoutAnchors. oldSelectedIndex
		/// is the last index already reported, so a click is raised only when the two differ.
		/// </summary>
		private int selectedIndex = -1;
		private int oldSelectedIndex = -1;

		/// <summary>
		/// The arc after normalisation; angleStart is negative when the arc wraps past 0.
		/// </summary>
		float angleStart;
		float angleEnd;
		float visibleRatio;

		float actualVisibleAngle;

		/// <summary>
		/// posGap is the scroll pixels per item. posPadding is the extra scroll space at both ends
		/// that lets the first and last items reach the middle.
		/// </summary>
		float posGap;
		float posPadding;

		/// <summary>
		/// -1 means not yet computed. After the first relayout it holds the largest prototype
		/// dimension plus the diameter, and it is never recomputed.
		/// </summary>
		private float minSize = -1;

		protected override void OnStart()
		{
			base.OnStart();
			hitCheck = LayoutHitCheck;
		}

		bool LayoutHitCheck(Vector3 worldPos)
		{
			// Only the assigned polygon collider counts as a hit; with no collider set, nothing
			// hits.
			Collider2D col = Physics2D.OverlapPoint (worldPos);
			if (polygonCollider!=null && col == polygonCollider)
				return true;

			return false;
		}

		public override void Relayout()
		{
			RelayoutAroundCenter();
			ResizeCollider();
		}

		void RelayoutAroundCenter()
		{
			if (list == null)
				return;

			// 夹起来
			angleFrom = Mathf.Clamp(angleFrom, 0, 360);
			angleTo = Mathf.Clamp(angleTo, 0, 360);
			
			// Example: angleFrom 300 and angleTo 60 give angleStart -60 and angleEnd 60, a 120°
			// arc through straight up.
			if (angleFrom > angleTo)
			{
				angleStart = angleFrom - 360;
				angleEnd = angleTo;
			}
			else
			{
				angleStart = angleFrom;
				angleEnd = angleTo;
			}

			// At least 1 degree, so the divisions below never divide by zero.
			actualVisibleAngle = Mathf.Max(1, angleEnd - angleStart);
			// Span from first to last item; 7 items 30° apart give 180.
			float totalAngle = (items.Count - 1) * angleGap;

			if (minSize < 0)
			{
				minSize = 0;
				if (list.itemProtos != null)
				{
					for (int i=0;i<list.itemProtos.Length;i++)
					{
						UIWidget w = list.itemProtos[i].Widget;
						if (w!=null)
							minSize = Mathf.Max(w.width, Mathf.Max(w.height, minSize));
					}
				}
				// 增加预留
				minSize += radius*2;
			}
			UIPanel panel = list.panel;

			Vector4 old = panel.baseClipRegion;
			// Grows the clip region to at least minSize in each dimension and never shrinks it.
			panel.baseClipRegion = new Vector4(old.x, old.y, Mathf.Max(old.z, minSize), Mathf.Max(old.w, minSize));

			UIRect.AnchorPoint left = panel.leftAnchor;
			UIRect.AnchorPoint right = panel.rightAnchor;
			UIRect.AnchorPoint top = panel.topAnchor;
			UIRect.AnchorPoint bottom = panel.bottomAnchor;

			top.target = right.target = left.target = bottom.target = null;

			visibleRatio = (totalAngle / actualVisibleAngle);

			posPadding = 0;
			// Example: panel height 400, angleGap 30 and a 180° arc give posGap ≈ 66.7, so
			// scrolling one panel height sweeps the whole visible arc.
			posGap = panel.height * angleGap / actualVisibleAngle;

			if (middleItemSelected)
				posPadding = panel.height / 2;

			// Continuing the example with 7 items: visibleRatio is 1, so height = 400 + 2·200 =
			// 800.
			height = Mathf.RoundToInt(panel.height * visibleRatio + posPadding * 2);
			width = Mathf.RoundToInt(panel.width);


			list.movement = UIScrollView.Movement.Vertical;
			pivot = UIWidget.Pivot.Top;

			cachedTransform.localPosition = new Vector3(0, panel.height/2, 0);
		}

		float AngleToPos(float angle)
		{
			// Linear map: angleStart goes to 0, and each further angleGap adds posGap.
			return (angle - angleStart) * posGap / angleGap;
		}
		
		float PosToAngle(float pos)
		{
			return angleStart + (pos * angleGap / posGap);
		}
		
		float AngleOfItem(UILayout.LayoutItem item)
		{
			float panelOffset = list.ScrollPosition;
			// Example: angleStart 0, posGap 66.7, posPadding 200, scroll 0: item 3 is at 400,
			// which maps to 400·30/66.7 = 180°.
			return PosToAngle(item.index * posGap + posPadding - panelOffset);
		}

		// 屏幕中央的位置
		LayoutItem MiddleItem(Vector2 pos, out Vector2 newPos)
		{
			// The middle angle maps to panel.height/2, the same as posPadding when
			// middleItemSelected; so at scroll 0, item 0 sits at the middle.
			float middlePos = AngleToPos((angleStart + angleEnd)/2);
			
			float afterAdj = middlePos + pos.y;
			
			// Fractional index of the item that the proposed offset would put at the middle.
			float fidx = (afterAdj - posPadding)/posGap;
			
			int lower = Mathf.FloorToInt(fidx);
			int heigher = Mathf.CeilToInt(fidx);
			
			int resultIdx = -1;
			// Rounds fidx to a neighbouring index inside the list; an exact .5 goes to the higher
			// index.
			if (Mathf.Abs(lower - fidx) < Mathf.Abs(heigher - fidx) && lower >= 0 && lower < items.Count)
				resultIdx = lower;
			else if (lower >= 0 && heigher < items.Count)
				resultIdx = heigher;

			if (items.Count == 0)
			{
				newPos = pos;
				return null;
			}

			// Out-of-range results are clamped to the item list.
			resultIdx = Mathf.Clamp(resultIdx, 0, items.Count - 1);
			
			// Inverse of fidx: the offset that puts the chosen item exactly at the middle.
			float realAdj = resultIdx * posGap + posPadding - middlePos;
			
			newPos = new Vector2(pos.x, realAdj);
			
			return items[resultIdx];
		}

		protected override bool IsItemVisible(UILayout.LayoutItem item)
		{
			float angle = AngleOfItem(item);

			// Half a gap of slack at each end keeps items just past the arc's ends laid out.
			return angle < angleEnd + angleGap/2
				&& angle > angleStart - angleGap/2;
		}
		
		protected override void UpdateLayoutAnchors(UILayout.LayoutItem item)
		{
			if (item.actualItem != null)
			{
				UIWidget widget = item.actualItem.Widget;
				
				if (widget != null)
				{
					float angle = AngleOfItem(item);
					
					if (middleItemSelected && item.actualItem != null)
					{
						// The window is one angleGap wide with strict bounds, and items are
						// exactly angleGap apart, so at most one item qualifies.
						bool isSelecetd = Mathf.Abs(angle - ((angleStart + angleEnd)/2)) < angleGap/2;
						item.actualItem.SetToggleChecked(isSelecetd);
						
						if (isSelecetd)
						{
							selectedIndex = item.index;
						}
					}
					
					// Anchors use relative .5, so this is relative to the list centre. Example:
					// angle 90 and radius 100 give x 100 and y 0.
					float x = Mathf.RoundToInt(Mathf.Sin(Mathf.Deg2Rad * angle) * radius);
					float y = Mathf.RoundToInt(Mathf.Cos(Mathf.Deg2Rad * angle) * radius);
					
					Transform tf = list.transform;
					
					// Left
					widget.leftAnchor.target = tf;
					widget.leftAnchor.relative = .5f;
					widget.leftAnchor.absolute = Mathf.RoundToInt(x - item.width/2f);
					
					// Right
					widget.rightAnchor.target = tf;
					widget.rightAnchor.relative = .5f;
					widget.rightAnchor.absolute = Mathf.RoundToInt(x + item.width/2f);
					
					// Top
					widget.topAnchor.target = tf;
					widget.topAnchor.relative = .5f;
					widget.topAnchor.absolute = Mathf.RoundToInt(y + item.height/2f);
					
					// Bottom
					widget.bottomAnchor.target = tf;
					widget.bottomAnchor.relative = .5f;
					widget.bottomAnchor.absolute = Mathf.RoundToInt(y - item.height/2f);
					
					widget.UpdateAnchors();
				}
			}
		}

		public override Vector2 RestrictListPosition(Vector2 panelPos, Vector2 originalConstraint)
		{
			if (middleItemSelected)
			{
				Vector2 newPos;
				
				LayoutItem item = MiddleItem(panelPos + originalConstraint, out newPos);
				
				if (item != null)
				{
					// Returns the correction from the proposed position to the one that centres
					// the middle item.
					return newPos - panelPos;
				}
			}
			
			return originalConstraint;
		}

		public void ClickItemAndScroll(int index)
		{
			if (middleItemSelected)
			{
				ScrollToIndex(index);
			}
		}

		public void ScrollToIndex(int index)
		{
			// Both indices are set, so the coming stop does not report this index again.
			oldSelectedIndex = selectedIndex = index;
			list.ClearRestrictBounds();
			// With middleItemSelected, this scroll puts the item at the arc's middle. Without it,
			// posPadding is 0 and the item lands at angleStart.
			list.ScrollTo(index * posGap);
		}

		/// <summary>
		/// Empty on purpose: the size is set in RelayoutAroundCenter.
		/// </summary>
		public override void UpdateListSize()
		{
			
		}
		
		// ========== 以下代码处理无法居中还可以滚动的情况 ==========
		bool dragStarted = false;
		/// <summary>
		/// The touch angle from the last press or drag, kept unwrapped so it can go past 360.
		/// </summary>
		float lastDragAngle = 0;
		
	    protected override void OnPress(bool pressed)
	    {
			base.OnPress(pressed);

			if (pressed)
			{
				dragStarted = true;
				lastDragAngle = TouchPositionToAngle(UICamera.currentTouch.pos);
			}
			else
			{
				dragStarted = false;
				list.RestrictWithinBounds(false);
			}
	    }

	    protected override void OnDrag(Vector2 delta)
	    {
	        base.OnDrag(delta);
			
			// 拉着转
			if (dragStarted)
			{
				float newAngle = TouchPositionToAngle(UICamera.currentTouch.pos);
				
				// 角度相减，找最近的角度
				newAngle = NearestAngle(newAngle, lastDragAngle);
				
				// 转换成模拟滚动距离
				float disAngle = (newAngle - lastDragAngle) * posGap / angleGap;
				
				lastDragAngle = newAngle;

				list.ScrollTo(list.ScrollPosition - disAngle);
			}
	    }
		
		float TouchPositionToAngle(Vector2 pos)
		{
			if (list.panel == null)
				return 0;

			Vector3 mouseWorld = UICamera.currentCamera.ScreenToWorldPoint(pos);
			
			Vector3[] worldCorners = list.panel.worldCorners;

			// Corners 0 and 2 are opposite, so their midpoint is the panel centre.
			Vector3 direction = mouseWorld - (worldCorners[0] + worldCorners[2])/2;
			direction.z = 0;
			// Vector3.Angle returns 0..180. Mirroring when x is negative gives 0..360 clockwise
			// from up, the same convention as the layout.
			float angle = Vector3.Angle(new Vector3(0, 1, 0), direction);
			if (direction.x < 0)
				angle = 360 - angle;
			return angle;
		}

		float NearestAngle(float angle, float lastAngle)
		{
			float delta = angle - lastAngle;
			if (delta > 180)
				delta -= 360;
			if (delta < -180)
				delta += 360;
			return lastAngle + delta;
		}

		public override void SetList(UIList list)
		{
			base.SetList(list);

			if (list != null)
			{
				// Removed again in OnDisable.
				list.onStoppedMoving += OnListStoppedMoving;
				
				list.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			if (list != null)
				list.onStoppedMoving -= OnListStoppedMoving;
		}

		void OnListStoppedMoving()
		{
			if (!middleItemSelected)
				return;
			
			// The count check skips an index left over after the item list shrank.
			if (oldSelectedIndex != selectedIndex && selectedIndex < items.Count)
			{
				if (items[selectedIndex].actualItem != null)
				{
					oldSelectedIndex = selectedIndex;
					list.OnItemClick(items[selectedIndex].actualItem.DataItem);
				}
			}
		}

		protected override void OnItemClick(UIList.DataItem item)
		{
			ClickItemAndScroll(item.index);
		}
	}
}
