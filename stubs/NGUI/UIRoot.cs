// Stands in for the UI widget library (NGUI): the top of a UI tree, which fixes the virtual screen height.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	public enum Scaling
	{
		Flexible,
		Constrained,
		ConstrainedOnMobiles,
	}

	public enum Constraint
	{
		Fit,
		Fill,
		FitWidth,
		FitHeight,
	}

	public Scaling scalingStyle = Scaling.Constrained;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	public bool fitWidth = false;
	public bool fitHeight = true;
	/// Screen edge kept free (x left and right, y top and bottom), in pixels.
	public Vector2 screenPadding = Vector2.zero;

	public Constraint constraint
	{
		get
		{
			if (fitWidth) return fitHeight ? Constraint.Fit : Constraint.FitWidth;
			return fitHeight ? Constraint.FitHeight : Constraint.Fill;
		}
	}

	public Vector2 screenSize { get { return NGUITools.screenSize; } }

	/// The virtual height the UI is laid out in.
	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.Flexible)
			{
				Vector2 s = screenSize;
				return Mathf.Clamp((int)s.y, minimumHeight, maximumHeight);
			}
			Vector2 screen = screenSize;
			float aspect = screen.x / screen.y;
			float initialAspect = (float)manualWidth / manualHeight;
			switch (constraint)
			{
				case Constraint.FitWidth: return Mathf.RoundToInt(manualWidth / aspect);
				case Constraint.Fit: return (initialAspect > aspect) ? Mathf.RoundToInt(manualWidth / aspect) : manualHeight;
				case Constraint.Fill: return (initialAspect < aspect) ? Mathf.RoundToInt(manualWidth / aspect) : manualHeight;
			}
			return manualHeight;
		}
	}

	/// Virtual units per screen pixel.
	public float pixelSizeAdjustment
	{
		get
		{
			int height = Mathf.RoundToInt(screenSize.y);
			return height == -1 ? 1f : GetPixelSizeAdjustment(height);
		}
	}

	public float GetPixelSizeAdjustment (int height)
	{
		height = Mathf.Max(2, height);
		return (float)activeHeight / height;
	}

	protected virtual void OnEnable () { if (!list.Contains(this)) list.Add(this); }

	protected virtual void OnDisable () { list.Remove(this); }
}
