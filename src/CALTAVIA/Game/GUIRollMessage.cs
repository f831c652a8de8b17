/*
 * Shows a marquee strip that scrolls roll messages from right to left at a fixed speed. OnInit
 * caches the clip panel's left and right edges. TryBeginShowRollMessage picks a message, sets up a
 * linear position tween, and OnTweenFinished chains the next message. A static LastShowMessage,
 * shared by all instances, records how far the message had scrolled when the strip was hidden, so
 * the next show resumes it if it was between 1% and 90% done. When nothing is left, the strip
 * scales shut vertically.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIRollMessage : GUIView
	{
		#region MonoBehaviour lifecycle
		public UILabel content;
		public GameObject showAnimRoot;
		public UIPanel clipPanel;
		/// <summary>
		/// x is the clip panel's left edge and y its right edge, both in local space, taken from
		/// NGUI's top-left corner (1) and bottom-right corner (3).
		/// </summary>
		private Vector2 displayLength;

		private bool rolling = false;
		private bool isInvisible = true;
		#endregion

		#region Rolling message controller

		/// <summary>
		/// Distance units per second. Example: a scroll distance of 800 takes 8 seconds.
		/// </summary>
		private const float RollingSpeed = 100f;
		private static readonly LastShowMessage lastShowing = new LastShowMessage();

		public void OnShow()
		{
			// A false result means no message was available, so the strip is hidden immediately
			// rather than animated shut.
			if (!TryBeginShowRollMessage())
			{
				showAnimRoot.SetActiveEx(false);
				isInvisible = true;
			}
			MessengerOperator(true);
		}

		private void OnRollMsgChanged()
		{
			TryBeginShowRollMessage();
		}

		public void OnInit()
		{
			Vector3[] corners = clipPanel.localCorners;
			Vector3 cornerLU = corners[1];
			Vector3 cornerLD = corners[3];

			displayLength.x = cornerLU.x;
			displayLength.y = cornerLD.x;
		}

		public bool TryBeginShowRollMessage()
		{
			// While a message is scrolling, new arrivals wait in the manager; the OnTweenFinished
			// chain picks them up.
			if (rolling) return true;
			// An inactive strip records its progress and unsubscribes through OnHide. It returns
			// true so OnShow does not hide it again.
			if (this == null || !this.GetActiveSelfEx())
			{
				OnHide();
				return true;
			}

			RollMessageItem item = null;
			float displayProcess = 0f;
			// A message is resumed only when it was more than 1% and less than 90% done; otherwise
			// the next one is popped.
			if (lastShowing.percent > 0.01f && lastShowing.percent < 0.9f && lastShowing.content != null)
			{
				item = lastShowing.content;
				displayProcess = lastShowing.percent;
			}
			else
			{
				item = Bean<RollMessageMan>.Instance.PopRollMessage();
			}
			// Clearing percent makes a later call start a fresh message unless OnHide records new
			// progress first.
			lastShowing.percent = 0f;
			lastShowing.content = item;
			if (item != null)
			{
				// The scale-in plays only when the strip is hidden and the message starts from the
				// beginning; a resumed message snaps the strip open.
				bool showFromHidden = isInvisible && displayProcess < 0.01f;
				if (isInvisible && displayProcess < 0.01f)
				{
					showAnimRoot.SetActiveEx(true);
					TweenScale scale = UITweener.Begin<TweenScale>(showAnimRoot, 1f);
					scale.from = new Vector3(1, 0, 1);
					scale.to = new Vector3(1, 1, 1);
				}
				else
				{
					showAnimRoot.SetActiveEx(true);
					showAnimRoot.ResetLocalEx();
				}
				isInvisible = false;
				gameObject.SetActiveEx(true);
				rolling = true;
				content.text = item.content;

				float cornerRDx = content.localCorners[3].x;
				// The text travels the clip width plus its own right-corner x. Example: edges -300
				// and 300 with corner 200 give 800, which takes 8 seconds. Resumed at 0.5, it
				// takes 4 seconds and runs from -100 to -500.
				float contentWholeWidth = displayLength.y - displayLength.x + cornerRDx;
				float rollingTime = contentWholeWidth / GUIRollMessage.RollingSpeed;
				rollingTime *= 1f - displayProcess;
				TweenPosition tween = UITweener.Begin<TweenPosition>(content.gameObject, rollingTime);
				tween.from = new Vector3(displayLength.y - (displayLength.y - displayLength.x + cornerRDx) * displayProcess, 0);
				tween.to = new Vector3(displayLength.x - cornerRDx, 0);
				if (showFromHidden)
				{
					// The 1-second delay matches the 1-second scale-in. Setting value to from
					// keeps the text parked at its start while it waits.
					tween.delay = 1f;
					tween.value = tween.from;
					isInvisible = false;
				}
				else tween.delay = 0f;

				// Clearing and then setting leaves OnTweenFinished as the only completion handler,
				// so the chain advances once per message.
				tween.onFinished.Clear();
				//移动者变为从容不迫
				tween.method = UITweener.Method.Linear;
				EventDelegate.Set(tween.onFinished, OnTweenFinished);
			}
			else
			{
				content.text = string.Empty;
				// The scale-out runs once; isInvisible stops repeated empty checks from restarting
				// it.
				if (!isInvisible)
				{
					isInvisible = true;
					TweenScale scale = UITweener.Begin<TweenScale>(showAnimRoot, 1f);
					scale.from = new Vector3(1, 1, 1);
					scale.to = new Vector3(1, 0, 1);
				}
			}
			return item != null;
		}

		// 跑马灯动画
		void OnTweenFinished()
		{
			rolling = false;
			TryBeginShowRollMessage();
		}
		#endregion

		#region Operation for seq.messenger
		public void OnHide()
		{
			rolling = false;
			isInvisible = true;
			showAnimRoot.SetActiveEx(false);

			float cornerRDx = content.localCorners[3].x;
			// Progress is the distance travelled over the total distance. Example: with the
			// numbers above, a position of -100 gives (300+100)/800 = 0.5.
			lastShowing.percent = (displayLength.y - content.cachedTransform.localPosition.x) / (displayLength.y - displayLength.x + cornerRDx);

			
			MessengerOperator(false);
		}

		private void MessengerOperator(bool addOrRemove)
		{
			if (addOrRemove)
			{
				Bean<RollMessageMan>.Instance.OnRollMsgChanged += OnRollMsgChanged;
			}
			else Bean<RollMessageMan>.Instance.OnRollMsgChanged -= OnRollMsgChanged;
		}

		public void OnBeforeDestroy()
		{
			MessengerOperator(false);
		}

		#endregion

		#region Simple last data declare
		/// <summary>
		/// A static instance holds this, so the progress survives between hides and shows of any
		/// strip.
		/// </summary>
		private class LastShowMessage
		{
			public float percent;
			public RollMessageItem content;
		}
		#endregion
	}
}
