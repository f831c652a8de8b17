using System;
using System.Text;
using UnityEngine;
using CALTAVIA;
public class UIInputEx : UIInput {
	private string path;
	int lastSelectStart = -1;
	int lastSelectEnd = -1;
	bool softInputOpen = false;
	bool softInputJustOpened = false;
	private string inputText;

	private void OnEnable()
	{
		UICamera.onClick += OnClickUnity;
	}

	private void OnDisable()
	{
		UICamera.onClick -= OnClickUnity;
	}

	private void OnClickUnity(GameObject go)
	{
		if (go != gameObject && softInputOpen && !softInputJustOpened)
		{
			HideSoftInputMethod();
		}

		softInputJustOpened = false;
	}

	private void OnKeyboardHide()
	{
		isSelected = false;
		softInputJustOpened = false;
		softInputOpen = false;
	}

	private void SubmitSoftInputMethod(string text)
	{
		if (!Config.chatconst.auto_select_input_after_submit)
		{
			HideSoftInputMethod();
		}

		SetText(text);
		Submit();
		SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
	}

	private void HideSoftInputMethod()
	{
		AndroidCaller.Call("hideInputMethod");
		OnKeyboardHide();
	}

	private void ShowSoftInputMethod(int keyboardType)
	{
		if (path == null)
		{
			StringBuilder sb = new StringBuilder(name);
			for(Transform t = transform.parent; t != null; t = t.parent) {
				sb.Insert(0, "/");
				sb.Insert(0,t.name);
			}
			path = sb.ToString();
		}
		inputText = value;
        AndroidCaller.Call("showInputMethod", path, value, keyboardType, mSelectionStart, mSelectionEnd, CalculateRelativeVerticalPosition());
    }

	private float CalculateRelativeVerticalPosition()
	{
		if (UIRoot.list != null && UIRoot.list.Count > 0)
		{
			Bounds bounds = label.CalculateBounds(UIRoot.list[0].transform);
			UIRoot root = UIRoot.list[0];
			return Mathf.Clamp01(0.5f - (bounds.min.y - bounds.size.y) / root.activeHeight);
		}

		return 1;
	}

	private void UpdateText(string text)
	{
		inputText = text;
	}

	private void UpdateSelectionFromAndroid(string str)
    {
		if (string.IsNullOrEmpty(str))
		{
			return;
		}

		var idxs = str.Split(' ');
		if (idxs != null && idxs.Length == 2)
		{
			if (int.TryParse(idxs[0], out lastSelectStart) && int.TryParse(idxs[1], out lastSelectEnd))
			{
				mSelectionStart = lastSelectStart;
				mSelectionEnd = lastSelectEnd;
				UpdateLabel();
			}
		}
	}

	private void UpdateSelectionToAndroid(int start, int end)
    {
		AndroidCaller.Call("updateSelection", start, end);
	}

	void SetText (string value)
	{
		if (mDoInit) Init();

		UIInput.mDrawStart = 0;

		value = Validate(value);

		if (mValue != value)
		{
			mValue = value;
			mLoadSavedValue = false;
			UpdateLabel();
			ExecuteOnChange();
		}
	}
	
	protected override void Update ()
    {
		if (isSelected)
		{
			if (mDoInit) Init();

			if (mSelectMe != -1 && mSelectMe != Time.frameCount)
			{
				mSelectMe = -1;
				mSelectionEnd = string.IsNullOrEmpty(mValue) ? 0 : mValue.Length;
				UIInput.mDrawStart = 0;
				mSelectionStart = selectAllTextOnFocus ? 0 : mSelectionEnd;
				label.color = activeTextColor;
#if UNITY_IPHONE || UNITY_ANDROID || UNITY_WP_8_1 || UNITY_WP8
				if (Application.platform == RuntimePlatform.IPhonePlayer ||
				    Application.platform == RuntimePlatform.Android ||
				    Application.platform == RuntimePlatform.WP8Player ||
				    Application.platform == RuntimePlatform.BlackBerryPlayer)
				{
					string val;
					TouchScreenKeyboardType keyboardTypeToUse;

					if (inputType == InputType.Password)
					{
						UnityEngine.TouchScreenKeyboard.hideInput = false;
						keyboardTypeToUse = TouchScreenKeyboardType.Default;
						val = mValue;
					}
					else
					{
						UnityEngine.TouchScreenKeyboard.hideInput = false;
						keyboardTypeToUse = keyboardType;
						val = mValue;
					}

				    softInputOpen = softInputJustOpened = true;

				    lastSelectStart = mSelectionStart;
				    lastSelectEnd = mSelectionEnd;
				    ShowSoftInputMethod((int) keyboardTypeToUse);
				}
#endif
				UpdateLabel();

				if (string.IsNullOrEmpty(Input.inputString)) return;
			}

            //处理系统键盘的输入，这行修复android 输入不能显示BUG
            string text = inputText;

			if (mCached != text)
			{
				mCached = text;
				SetText(text);
			}
	
			if (mCaret != null && mNextBlink < RealTime.time)
			{
				mNextBlink = RealTime.time + 0.5f;
				mCaret.enabled = !mCaret.enabled;
			}

			if (isSelected && mLastAlpha != label.finalAlpha)
				UpdateLabel();

			if (lastSelectStart != mSelectionStart || lastSelectEnd != mSelectionEnd)
			{
				lastSelectStart = mSelectionStart;
				lastSelectEnd = mSelectionEnd;
				UpdateSelectionToAndroid(mSelectionStart, mSelectionEnd);
			}
		}
	}
}
