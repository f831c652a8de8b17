using UnityEngine;

/// <summary>
/// Tweens a panel's clip region open or shut along its height. The moving edge travels in the
/// direction given: opening top-to-bottom keeps the top edge and lowers the bottom one, shutting
/// bottom-to-top keeps the top edge and raises the bottom one; the other two keep the bottom edge.
/// </summary>
[AddComponentMenu("NGUI/Tween/Tween Clip")]
public class TweenClip : UITweener
{
	public enum Direction
	{
		Top2Btm,
		Btm2Top,
	}

	public Direction direction = Direction.Top2Btm;
	public bool show = true;

	UIPanel mPanel;
	Vector4 mFullRegion;
	bool mCached = false;

	void Cache ()
	{
		mCached = true;
		mPanel = GetComponent<UIPanel>();
		if (mPanel != null) mFullRegion = mPanel.baseClipRegion;
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (!mCached) Cache();
		if (mPanel == null) return;
		float part = show ? factor : 1f - factor;
		float h = mFullRegion.w * part;
		float top = mFullRegion.y + mFullRegion.w * 0.5f;
		float bottom = mFullRegion.y - mFullRegion.w * 0.5f;
		bool keepTop = (direction == Direction.Top2Btm) == show;
		float centerY = keepTop ? top - h * 0.5f : bottom + h * 0.5f;
		mPanel.baseClipRegion = new Vector4(mFullRegion.x, centerY, mFullRegion.z, h);
	}

	/// <summary>
	/// Starts opening (show) or shutting the panel on the object over the duration.
	/// </summary>
	public static TweenClip Begin (GameObject go, float duration, Direction direction, bool show)
	{
		TweenClip comp = UITweener.Begin<TweenClip>(go, duration);
		if (!comp.mCached) comp.Cache();
		comp.direction = direction;
		comp.show = show;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
