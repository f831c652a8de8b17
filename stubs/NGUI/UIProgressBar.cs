// Stands in for the UI widget library (NGUI): a progress bar and a slider that keep a value from 0 to 1
// and size their foreground to it.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public enum FillDirection
	{
		LeftToRight,
		RightToLeft,
		BottomToTop,
		TopToBottom,
	}

	public delegate void OnDragFinished ();

	public static UIProgressBar current;

	public OnDragFinished onDragFinished;
	public Transform thumb;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[HideInInspector] [SerializeField] protected UIWidget mBG;
	[HideInInspector] [SerializeField] protected UIWidget mFG;
	[HideInInspector] [SerializeField] protected float mValue = 1f;
	[HideInInspector] [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	protected bool mStarted = false;

	public UIWidget foregroundWidget { get { return mFG; } set { if (mFG != value) { mFG = value; mIsDirty = true; } } }
	public UIWidget backgroundWidget { get { return mBG; } set { if (mBG != value) { mBG = value; mIsDirty = true; } } }

	protected bool mIsDirty = false;

	public FillDirection fillDirection
	{
		get { return mFill; }
		set
		{
			if (mFill != value)
			{
				mFill = value;
				ForceUpdate();
			}
		}
	}

	/// The value, snapped to the steps when there are any.
	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue != val)
			{
				float before = this.value;
				mValue = val;
				if (before != this.value)
				{
					ForceUpdate();
					if (current == null && NGUITools.GetActive(this) && EventDelegate.IsValid(onChange))
					{
						current = this;
						EventDelegate.Execute(onChange);
						current = null;
					}
				}
			}
		}
	}

	public float alpha
	{
		get
		{
			if (mFG != null) return mFG.alpha;
			if (mBG != null) return mBG.alpha;
			return 1f;
		}
		set
		{
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
		}
	}

	protected void Start ()
	{
		mStarted = true;
		OnStart();
		ForceUpdate();
	}

	protected virtual void OnStart () { }

	protected void Update ()
	{
		if (mIsDirty) ForceUpdate();
	}

	/// Sizes (or fills) the foreground to the value and puts the thumb at its end.
	public virtual void ForceUpdate ()
	{
		mIsDirty = false;
		bool horizontal = mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft;
		if (mFG != null)
		{
			UIBasicSprite sprite = mFG as UIBasicSprite;
			if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
			{
				sprite.fillDirection = horizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
				sprite.invert = mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom;
				sprite.fillAmount = value;
			}
			else if (mBG != null)
			{
				if (horizontal) mFG.width = Mathf.RoundToInt(mBG.width * value);
				else mFG.height = Mathf.RoundToInt(mBG.height * value);
			}
		}
		if (thumb != null && mBG != null)
		{
			Vector3[] corners = mBG.localCorners;
			float v = value;
			if (mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom) v = 1f - v;
			Vector3 pos = horizontal
				? new Vector3(Mathf.Lerp(corners[0].x, corners[2].x, v), (corners[0].y + corners[1].y) * 0.5f)
				: new Vector3((corners[0].x + corners[2].x) * 0.5f, Mathf.Lerp(corners[0].y, corners[1].y, v));
			thumb.position = mBG.cachedTransform.TransformPoint(pos);
		}
	}
}

public class UISlider : UIProgressBar
{
	float mTweenValue;
	float mTweenTarget;
	float mTweenSpeed;
	bool mTweening = false;

	/// Sets the value at once, ending a running value tween.
	public void SetNormalValue (float val)
	{
		mTweening = false;
		value = val;
	}

	/// Runs the value up to val at one whole bar per onceTime seconds; a val past 1 goes round the
	/// bar again (2.3 fills the bar once, then stops at 0.3).
	public void SetTweenValue (float val, float onceTime)
	{
		mTweenValue = value;
		mTweenTarget = val;
		mTweenSpeed = onceTime > 0f ? 1f / onceTime : float.MaxValue;
		mTweening = true;
	}

	static float Wrap (float v)
	{
		return v <= 1f ? v : v - Mathf.Ceil(v) + 1f;
	}

	protected new void Update ()
	{
		if (mTweening)
		{
			mTweenValue += mTweenSpeed * Time.deltaTime;
			if (mTweenValue >= mTweenTarget)
			{
				mTweenValue = mTweenTarget;
				mTweening = false;
			}
			value = Wrap(mTweenValue);
		}
		base.Update();
	}
}
