// Stands in for the UI widget library (NGUI): a checkbox or radio button that keeps its value and runs its change delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();

	/// The toggle whose change delegates run now.
	public static UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive = true;
	[System.NonSerialized] bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value);
		}
	}

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	void Start ()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	protected void OnClick ()
	{
		if (enabled) value = !value;
	}

	/// Sets the state; in a group, turning one on turns the others off. The change delegates run on a change.
	public void Set (bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		}
		else if (mIsActive != state)
		{
			if (group != 0 && state)
			{
				for (int i = 0, imax = list.Count; i < imax; )
				{
					UIToggle cb = list[i];
					if (cb != this && cb.group == group) cb.Set(false);
					if (list.Count != imax)
					{
						imax = list.Count;
						i = 0;
					}
					else ++i;
				}
			}

			mIsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

			if (current == null)
			{
				UIToggle tog = current;
				current = this;
				EventDelegate.Execute(onChange);
				current = tog;
			}
		}
	}
}
