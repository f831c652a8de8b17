/*
 * Static and extension helpers for UI code: floating messages shown through the shared UIMan,
 * bounding rectangles of widgets in UI-root space, selecting a default toggle in a list, showing
 * or restarting effect objects, combining animations into one, cloning UI items under a parent,
 * and toggling grandchildren.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
public static class UIUtils
{
	public static void ShowSystemNormalMessage(string message, UINodeEventListener listener = null)
	{
		Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd(message, GUIFloatingMessage.Cmd.MessageType.Normal), listener);
	}

	public static void ShowSystemErrorMessage(string message)
	{
		Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd(message, GUIFloatingMessage.Cmd.MessageType.Error));
	}

	public static void ShowNetworkErrorMessage(string message)
	{
        // Network errors are suppressed while the CmdEnter command is active, as reported by
        // GetCmdActivity.
        if(!Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdEnter))
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd(message, GUIFloatingMessage.Cmd.MessageType.NetworkError));
        }
	}

	public static void DarkScreen(bool darken)
	{
		Bean<UIMan>.Instance.DarkenScreen(darken);
	}

	/// 在UIRoot坐标系中组件的矩形位置
	public static Rect WidgetRectInUIRoot(UIWidget widget)
	{
		GUIRoot root = Bean<UIMan>.Instance != null ? Bean<UIMan>.Instance.GetRoot() : null;

		if (root != null && widget != null)
		{
			Bounds bounds = widget.CalculateBounds(root.transform);       
			return new Rect(bounds.min.x, bounds.min.y, bounds.size.x, bounds.size.y);
		}

		// Without a root or widget the result is an inverted rectangle (min at MaxValue, max at
		// MinValue), which the union below treats as empty.
		return Rect.MinMaxRect(float.MaxValue, float.MaxValue, float.MinValue, float.MinValue);
	}

	/// 在UIRoot坐标系中组件的矩形位置
	public static Rect WidgetRectInUIRoot(this GameObject go)
	{
		// Starting inverted lets the first widget's edges replace these values; with no widgets
		// the inverted rectangle is returned. Example: widgets (0,0)-(10,10) and (5,-5)-(20,5)
		// give (0,-5)-(20,10).
		Rect result = Rect.MinMaxRect(float.MaxValue, float.MaxValue, float.MinValue, float.MinValue);

		UIWidget[] vecWidget = go.GetComponentsInChildren<UIWidget>();

		foreach (var widget in vecWidget)
		{
			Rect rect = WidgetRectInUIRoot(widget);

			result.xMin = Mathf.Min(result.xMin, rect.xMin);
			result.xMax = Mathf.Max(result.xMax, rect.xMax);
			result.yMin = Mathf.Min(result.yMin, rect.yMin);
			result.yMax = Mathf.Max(result.yMax, rect.yMax);
		}	

		return result;
	}

	public static void TrySetDefaultListToggle(this UIList list, int index = 0)
	{
		if (list == null)
			return;

		// Any missing list, item or toggle ends the call silently with nothing selected.
		UIListItem item = list.ItemAt(index);
		if (item == null)
			return;

		UIListToggle toggle = item.GetComponent<UIListToggle>();
		if (toggle == null)
			return;

		toggle.Checked = true;
	}

	public static void TrySetDefaultToggle(this UIList list, int index = 0)
	{
		if (list == null)
			return;

		UIListItem item = list.ItemAt(index);
		if (item == null)
			return;

		UIToggle toggle = item.GetComponent<UIToggle>();
		if (toggle == null)
			return;

		toggle.value = true;
	}
	
	
	public static void TrySetDefaultToggle(this GameObject obj)
	{
		if (obj == null)
			return;
		
		UIToggle toggle = obj.GetComponent<UIToggle>();
		if (toggle == null)
			return;
		
		toggle.value = true;
	}

	//获取屏幕像素密度
	public static float PPI
	{
		get
		{
			// Screen.dpi reports 0 when the density is unknown, so 96 is used instead.
			return (Screen.dpi != 0) ? Screen.dpi : 96;
		}
	}

	public static void PlayEffectEx(this GameObject go)
	{
		if (go)
		{
			// Deactivating and then activating again restarts the effect.
			go.SetActiveEx(false);
			go.SetActiveEx(true);
		}
	}

	public static void ShowEffect(this GameObject parentObj, bool beShow, GameObject effect, float scaleX = 1.0f, float scaleY = 1.0f)
	{
		if (parentObj == null)
			return;
		
		if (beShow)
		{
			int childCount = parentObj.transform.childCount;
			
			//如果已经存在effect的话，重新设置激活状态,不会创新新的object
			//以避免清空所有特效函数的不正确调用，导致列表滚动时的回调函数频繁出发
			//从而导致特效的大量创建
			if (childCount > 0)
			{
				parentObj.transform.GetChild(0).SetActiveEx(true);
			}
			else
			{
				if (effect == null)
					return;
				
				// The clone is activated, parented under parentObj and scaled, with z scale kept
				// at 1.
				GameObject go = UnityEngine.Object.Instantiate(effect);
				if (go != null)
				{
					go.SetActiveEx(true);
					OUTools.AddChild(parentObj, go);
					go.transform.localScale = new Vector3(scaleX, scaleY, 1.0f);
				}				
			}
		}
		else
		{
			// Hiding clears the children instead of deactivating them, so the next show finds none
			// and instantiates a new effect.
			parentObj.ClearAllChild();
		}
	}

	public static AnimationBase FormatUIAnimation(params AnimationBase[] list)
	{
		// The pooled list is released by the using block. Nulls are dropped; none left gives null,
		// one gives that animation, more give a SequenceAnimation in argument order, e.g. (null,
		// a, b) becomes a sequence of a then b.
		using (TempList<AnimationBase> scope = TempList<AnimationBase>.Alloc())
		{
			for (int i = 0, imax = list.Length; i < imax; ++i)
			{
				if (list[i] != null)
					scope.Add(list[i]);
			}

			if (scope.Count == 0)
				return null;

			if (scope.Count == 1)
				return scope.ToArray()[0];

			return new SequenceAnimation(scope.ToArray());
		}
	}

	// 通用创建UI元素的方法,创建以后自动parent已经Scale值重置。其他信息需要自己处理
	public static T CreateUIItem<T>(T source, Transform parent) where T : GUIView
	{
		// Missing input is logged as a crash and null is returned.
		if (source == null || parent == null)
		{
			LogMan.Crash("CreateUIItem called but source == null || parent ==null");
			return null;
		}

		GameObject go = UnityEngine.Object.Instantiate(source.gameObject);

		if (go == null)
		{
			LogMan.Crash("CreateUIItem called but UnityEngine.Object.Instantiate(source) as GameObject is null!");
			return null;
		}

		T item = go.GetComponent<T>();
		CommonTools.SetParent(go.transform, parent.transform);

		return item;
	}
	public static bool CheckPlayerNameValidity(string playerName)
	{
		return true;
	}

	public static void SetActiveGrandChildren(GameObject go, bool active)
	{
		if (go == null)
			return;
		
		Transform parentTrans = go.transform;
		
		// Only each direct child's children change state; the direct children themselves keep
		// theirs.
		for (int i = 0, imax = parentTrans.childCount; i < imax; ++i)
		{
			Transform childTrans = parentTrans.GetChild(i);
			NGUITools.SetActiveChildren(childTrans.gameObject, active);
		}
	}  
}
}
