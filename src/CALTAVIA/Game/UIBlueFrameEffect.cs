/*
 * Scales a blue frame effect to match a UI widget's size, treating 100 units as scale 1. Update
 * watches the widget and, on a size change, stretches the root transform. It then counter-scales
 * the edge effects along the stretched axis so they keep their thickness.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIBlueFrameEffect : MonoBehaviour
	{
		public UIWidget rootWidget;
		public Transform rootTransform;
		public Transform[] upDownEffects;
		public Transform[] leftRightEffects;

		private float tempWidth;
		private float tempHeight;

		/// <summary>
		/// Set in OnEnable and cleared in OnDisable, so Update does nothing while the component is
		/// disabled.
		/// </summary>
		private bool working;

		void OnEnable()
		{
			working = true;
		}

		void OnDisable()
		{
			working = false;
		}

		void Update()
		{
			if (!working)
				return;

			if (rootWidget == null || rootTransform == null)
				return;
			
			// Work happens only when the size changes; the cached size starts at 0, so the first
			// Update with a non-zero size applies it.
			if (rootWidget.width != tempWidth || rootWidget.height != tempHeight)
			{
				tempWidth = rootWidget.width;
				tempHeight = rootWidget.height;

				// A 200 by 50 widget gives a root scale of 2 by 0.5.
				float localScaleX = tempWidth / 100f;
				float localScaleY = tempHeight / 100f;

				rootTransform.localScale = new Vector3(localScaleX, localScaleY, 1f);

				// Only growth is compensated: a height of 300 gives localScaleY 3, so each up/down
				// effect gets y scale 1/3; heights of 100 or less leave the effects untouched.
				if (localScaleY > 1f && upDownEffects != null && upDownEffects.Length > 0)
				{
					for (int i = 0, max = upDownEffects.Length; i < max; ++i)
					{
						if (upDownEffects[i] != null)
							upDownEffects[i].localScale = new Vector3(1f, 1f / localScaleY, 1f);
					}
				}

				// Left/right effects get the inverse of the x scale in their local y axis, unlike
				// the up/down ones.
				if (localScaleX > 1f && leftRightEffects != null && leftRightEffects.Length > 0)
				{
					for (int i = 0, max = leftRightEffects.Length; i < max; ++i)
					{
						if (leftRightEffects[i] != null)
							leftRightEffects[i].localScale = new Vector3(1f, 1f / localScaleX, 1f);
					}
				}

			}
		}
	}
}
