/*
 * Shows a configured moogle character through a UI render texture and plays its animations.
 * PlayLoopMoogleAction builds the character on first use and keeps the config so GetActionName can
 * map each Action to a clip name. After that it switches the loop only when the action changes,
 * and Update advances the character every frame. OnHide and Destroy release the character, and
 * Destroy also releases the render texture.
 */
using System;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIMoogleModel : CALTAVIA.Unity.GUIView
	{
		#region 成员变量

		public UIRenderToTexture renderToTexture;
		private Client.Character.DemoMoogle demoMoogle;
		private ConfFarmArea.ConfMoogleModel cachedData;
		private Action currentAction;
		#endregion

		/// <summary>
		/// Needs a live character; demoMoogle is null before the first PlayLoopMoogleAction and
		/// after OnHide or Destroy.
		/// </summary>
		public GameObject Root { get { return this.demoMoogle.View.Root; } }
		#region 接口实现
		#region private
		private void CreateAndShowMoogle(ConfFarmArea.ConfMoogleModel moogle, Action action, float startTime,Quaternion rotation)
		{
			if (moogle == null)
				return;
			// Cached before construction because GetActionName reads it to turn the action into a
			// clip name.
			this.cachedData = moogle;
			// Releases any earlier character so only one exists.
			this.DestroyDemoMoogle();
			this.demoMoogle = new Client.Character.DemoMoogle(moogle, Client.LayerConstants.UIModelLayer,GetActionName(action));
			this.demoMoogle.Rotation = rotation;
			this.demoMoogle.PlayLoopActionWithStartTime(GetActionName(action), startTime);
			this.OnRefresh();
		}
		#endregion

		#region public
		/// <summary>
		/// 播放指定的loop动画，如果传入的action和当前播放的loop动作不同则切换
		/// </summary>
		/// <param name="moogle"></param>
		/// <param name="action"></param>
		/// <param name="startTime"></param>
		public void PlayLoopMoogleAction(ConfFarmArea.ConfMoogleModel moogle, Action action, float startTime = 0.0f)
		{
			if (moogle == null)
				return;

			if (this.demoMoogle == null)
			{
				this.CreateAndShowMoogle(moogle, action, startTime, Quaternion.Euler(45, 0, 0));
				this.currentAction = action;
			}
			// After creation, the moogle argument is only checked for null; a different config
			// with the same action changes nothing.
			if (this.currentAction != action && this.demoMoogle != null)
			{
				currentAction = action;
				this.demoMoogle.PlayLoopActionWithStartTime(this.GetActionName(action), startTime);
			}
		}
		/// <summary>
		/// 播放指定的动画
		/// </summary>
		/// <param name="action"></param>
		public void PlayMoogleAction(Action action)
		{
			if (this.demoMoogle != null)
			{
				this.demoMoogle.PlayAction(GetActionName(action));
			}
		}

		public void OnHide()
		{
			this.DestroyDemoMoogle();
			// Without the config, GetActionName returns an empty string until a character is built
			// again.
			this.cachedData = null;
		}

		public void OnBeforeDestroy()
		{
			this.Destroy();
		}

		public void OnRefresh()
		{
			if (this.demoMoogle == null)
				return;
			this.RefreshCharactor();
			this.RefreshUI();
		}

		public void Destroy()
		{
			DestroyDemoMoogle();
			if (renderToTexture != null)
			{
				renderToTexture.DestroyEx();
				// Nulled so a second Destroy skips it.
				renderToTexture = null;
			}
		}
		#endregion
		#endregion

		#region Unity事件

		private void Update()
		{
			if (this.demoMoogle != null)
			{
				this.demoMoogle.Tick( Time.deltaTime);
			}
		}

		public enum Action
		{
			/// <summary>
			/// 探索中
			/// </summary>
			Exploring,
			/// <summary>
			/// 奖励
			/// </summary>
			Rewards,
			/// <summary>
			/// 需要帮助
			/// </summary>
			NeedHelp,
			/// <summary>
			/// 感谢
			/// </summary>
			Thanks,
		}

		#endregion

		#region 成员函数
		private void RefreshUI()
		{ }
		private void RefreshCharactor()
		{
			if (this.demoMoogle == null)
				return;
			this.demoMoogle.Rotation = Quaternion.identity;
			this.demoMoogle.Position = Vector3.zero;
			if (this.renderToTexture != null)
				this.renderToTexture.Set3dObject(this.demoMoogle.View.Root, "hero_portrait");
		}


		private void DestroyDemoMoogle()
		{
			if (this.demoMoogle != null)
			{
				this.demoMoogle.Destroy();
				this.demoMoogle = null;
			}
		}


		#endregion

		#region 工具函数
		private string GetActionName(Action action)
		{
			if (cachedData != null)
			    switch (action)
			    {
			        case Action.Exploring:
			            return cachedData.moogle_explore;
			        case Action.Rewards:
			            return cachedData.moogle_rewards;
			        case Action.NeedHelp:
			            return cachedData.moogle_needhelp;
			        case Action.Thanks:
			            return cachedData.moogle_thanks;

			    }
			// Returned when no config is cached or the action has no case.
			return string.Empty;
		}
		#endregion
	}
}
