/*
 * Shows urgent or special broadcast messages in a window that closes itself after a configured
 * stay time. The static TryShowUrgentMsg pops an urgent message and either swaps it into the
 * visible window or opens the window through a Cmd. TryShowSpecialRollMsg opens a special message
 * only if the window is not visible. OnShow hands the Cmd's data to SetMessage, which sets the
 * text, colour, scale-in, timer and an optional effect loaded asynchronously. The static
 * currentWindow lets TryCloseMessage close the open instance and push an interrupted urgent
 * message back to the manager.
 */
using System;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIUrgentMsg : GUIWindow
	{
		public class Cmd : CmdBase
		{
			protected RollMessageItem data;
			public bool isUrgent;
			public RollMessageItem Data {get {return data;}}
			
			public Cmd(RollMessageItem msg, bool isUrgent) : base(CmdID.CmdUrgentSystemMessage)
			{
				data = msg;
				this.isUrgent = isUrgent;
			}
		}

		public UILabel message;
		public GameObject animRoot;
		public Transform effectRoot;
		
		private bool isUrgentPlaying;//当前消息是否是紧急消息
		private float showTimeLeft;
		private const float ShowAnimationTime = 1f;
		
		string currentEffectName;
		GameObject effectShowing;

		/// <summary>
		/// Set in OnShow and cleared in OnHide and TryCloseMessage; TryCloseMessage reads it.
		/// </summary>
		private static GUIUrgentMsg currentWindow = null;

		public static void TryShowUrgentMsg()
		{
			RollMessageItem msg = Bean<RollMessageMan>.Instance.PopUrgentMessage();
			if (msg != null)
			{
				GUIUrgentMsg urgentMsg = Bean<UIMan>.Instance.GetWindow<GUIUrgentMsg>(WindowID.WinUrgentSystemMessage);
				if (urgentMsg)
				{
					if (urgentMsg.IsVisible)
					{
						// The message is swapped in without animation; because playAnim is false,
						// showTimeLeft keeps counting from its previous value.
						urgentMsg.SetMessage(msg, false, true);
					}
					else
					{
						Bean<UIMan>.Instance.NavigateShow(new Cmd(msg, true));
					}
						
				}
				else
				{
					Bean<UIMan>.Instance.NavigateShow(new Cmd(msg, true));
				}
			}
		}
		
		protected override void OnShow()
		{
			base.OnShow ();
			currentWindow = this;
			Cmd cmd = GetCmd<Cmd>();
			// Without a Cmd carrying data, the window closes at once.
			if (cmd != null && cmd.Data != null)
			{
				SetMessage(cmd.Data, true, cmd.isUrgent);
			}
			else
			{
				Finish();
			}
		}

		protected override void _OnLateUpdate()
		{
			// Example: an urgentStayTime of 5 gives 6 seconds, including the 1-second scale-in.
			showTimeLeft -= Time.deltaTime;
			if (showTimeLeft < 0f)
				OnTimeOut();
		}

		protected override void OnHide()
		{
			currentWindow = null;
			base.OnHide();
		}

		protected void SetMessage(RollMessageItem data, bool playAnim, bool isUrgent)
		{
			if (data != null)
			{
				this.isUrgentPlaying = isUrgent;
				message.SetTextEx(data.content);
				message.color = isUrgent ? Color.red : Color.white;
				if (playAnim)
				{
					// The text stays transparent until the scale-in finishes;
					// OnShowAnimationFinish then restores alpha 1.
					message.alpha = 0f;
					TweenScale scale = UITweener.Begin<TweenScale>(animRoot, ShowAnimationTime);
					scale.from = new Vector3(1, 0, 1);
					scale.to = Vector3.one;
					scale.onFinished.Clear();
					EventDelegate.Add(scale.onFinished, OnShowAnimationFinish);

					if (isUrgent)
						showTimeLeft = Config.rollmessageconst.urgentStayTime + ShowAnimationTime;
					else
						showTimeLeft =  Config.rollmessageconst.specialStayTime + ShowAnimationTime;
				}
				
				// In both branches the previous effect is destroyed, so effects from successive
				// messages never stack.
				var roleEvent = Config.Get<ConfRoleEventBroadcastMessage>(data.confId, false);
				if (roleEvent != null && !string.IsNullOrEmpty(roleEvent.effect_bundle))
				{
					DestroyEffect();
					// The name is set after DestroyEffect because DestroyEffect clears it;
					// OnEffectBundleLoaded clones the effect by this name.
					currentEffectName = roleEvent.effect_bundle;
					Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(roleEvent.effect_bundle, OnEffectBundleLoaded);
				}
				else
				{
					DestroyEffect();
					currentEffectName = string.Empty;
				}
			}
		}

		void DestroyEffect()
		{
			if (effectShowing)
			{
				effectShowing.Destroy();
				effectShowing = null;
			}
			currentEffectName = string.Empty;
		}

		void OnEffectBundleLoaded(UnityEngine.Object prefab)
		{
			// Loading is asynchronous, so the window may already be destroyed or inactive; Unity's
			// overloaded null check on this covers the destroyed case.
			if (this && this.GetActiveSelfEx())
			{
				if (prefab)
				{
					effectShowing = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(currentEffectName);
					if (effectShowing)
					{
						effectShowing.transform.SetParent(effectRoot, false);
					}
				}
			}
		}
		
		public void OnTimeOut()
		{
			Finish();
		}

		private void OnShowAnimationFinish()
		{
			message.alpha = 1f;
		}

		public static void TryCloseMessage()
		{
			if (currentWindow != null)
			{
				// An interrupted urgent message is pushed back to the manager so it can be shown
				// again; a special message is dropped.
				if (currentWindow.isUrgentPlaying)
				{
					Cmd cmd = currentWindow.GetCmd<Cmd>();
					if (cmd != null) Bean<RollMessageMan>.Instance.PushUrgentMessage(cmd.Data);
				}
				currentWindow.Finish();
				currentWindow = null;	
			}
		}

		public static void TryShowSpecialRollMsg()
		{
			if (Bean<RollMessageMan>.Instance.HasSpecialRollMessageInStack())
			{
				GUIUrgentMsg window = Bean<UIMan>.Instance.GetWindow<GUIUrgentMsg>(WindowID.WinUrgentSystemMessage);
				// A special message never interrupts a visible window; it stays in the manager's
				// stack until the window is free.
				if (window == null || !window.IsVisible)
				{
					RollMessageItem msg = Bean<RollMessageMan>.Instance.PopSpecialRollMessage();
					Bean<UIMan>.Instance.NavigateShow(new Cmd(msg, false));
				}
			}
		}
	}
}
