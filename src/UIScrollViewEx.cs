using UnityEngine;

/// <summary>
/// Scroll view whose content may scroll past its widgets by extra room before the first and after
/// the last (left/right when it moves sideways, top/bottom when it moves up and down).
/// </summary>
public class UIScrollViewEx : UIScrollView
{
	private float offsetToLeftOrTop;
	private float offsetToRightOrBottom;

	public float OffsetToLeftOrTop
	{
		set { offsetToLeftOrTop = value; InvalidateBounds(); }
	}

	public float OffsetToRightOrBottom
	{
		set { offsetToRightOrBottom = value; InvalidateBounds(); }
	}

	public override Bounds bounds
	{
		get
		{
			Bounds b = base.bounds;
			Vector3 min = b.min;
			Vector3 max = b.max;
			if (canMoveHorizontally)
			{
				min.x -= offsetToLeftOrTop;
				max.x += offsetToRightOrBottom;
			}
			if (canMoveVertically)
			{
				max.y += offsetToLeftOrTop;
				min.y -= offsetToRightOrBottom;
			}
			b.SetMinMax(min, max);
			return b;
		}
	}
}
