/*
 * Drives a flying icon for a module. Init places it, sets its icon and label, and sets its life to
 * idle plus fly time. LateTick is called from outside each frame and counts life down; once inside
 * the fly window it starts a position tween toward the end point, taken from the current menu
 * window when none was given. When the tween ends, the icon hides, resets and may trigger the
 * unlock effect. IsDead reports when life has run out.
 */
using System;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIMainTownModuleIcon : MonoBehaviour {
		public GameObject root;
		public UISprite icon;
		public UILabel nameLabel;

		/// <summary>
		/// Single.MaxValue here means no countdown is running.
		/// </summary>
		private float lifeTime = float.MaxValue;
		private float flyDuration = float.MaxValue;
		private Vector3 startPos = Vector3.zero;
		private Vector3 endPos = Vector3.zero;
		private TweenPosition tween;
		private TweenScale tweenS;
		private Vector3 targetScale = new Vector3(0.4f, 0.4f, 0.4f);
		private bool needScale = false;
		private bool needShowUnlockEffect = false;
		private ModuleName showModule = ModuleName.MODULE_NAME_NONE;
		private bool iconShowing = false;

		public bool IsDead
		{
			get { return lifeTime <= 0.0f; }
		}

		/// <summary>
		/// A non-positive life is treated as endless: 0 becomes MaxValue, so IsDead stays false.
		/// </summary>
		private void SetLifeTime(float lifeTime_)
		{
            lifeTime = lifeTime_ > 0.0f ? lifeTime_ : Single.MaxValue;
		}

		/// <summary>
		/// Example: idle 1.5 and fly 0.5 give a life of 2.0; the tween starts once life drops below
		/// 0.6, about 1.4 s in.
		/// </summary>
		public void InitAndSetModuleIconFly(ModuleName module, Vector3 _startPos, Vector3 _endPos, float _idleDuration, float _flyDuration)
		{
			showModule = module;
			needShowUnlockEffect = false;
			//设置存活时间
			SetLifeTime(_idleDuration + _flyDuration);
			flyDuration = _flyDuration;
			//设置初始位置和目标位置
			transform.position = _startPos;
			root.SetActiveEx(true);
			startPos = _startPos;
			endPos = _endPos;
            needScale = false;
			//设置图片和文字
			var conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
			if (conf != null)
			{
				if (icon != null) icon.SetSpriteEx(conf.icon);
				nameLabel.SetTextEx (Locale.L(conf.name));
                needScale = false;
                // The unlock effect plays only when the access config's related_main_town_module
                // is this module.
                if (conf.related_main_town_module==module) needShowUnlockEffect = true;
            }

			//删除之前的tween
			if (tween != null)
			{
				Destroy (GetComponent<TweenPosition>());
				tween = null;
			}

			tweenS = null;
            iconShowing = true;
        }

		/// <summary>
		/// Cuts the idle phase, so the next LateTick starts the flight.
		/// </summary>
		public void FlyImmediately()
		{
			SetLifeTime (flyDuration);
		}

		public void LateTick(float deltaTime)
		{
            if (!iconShowing) return;

            lifeTime -= deltaTime;
            // The 0.1 s margin lets the tween begin just before life reaches the fly duration.
            if (lifeTime < flyDuration+0.1f)
			{
				if (tween == null)
				{
					// Vector3.zero marks that no target was given, so the menu window supplies the
					// icon's end position.
					if (endPos == Vector3.zero)
					{
                        if (Bean<HomeLandSceneMan>.Instance.IsInHomeLand())
                        {
                            var gui = Bean<UIMan>.Instance.GetWindow<GUIHomeLandMenu>(WindowID.WinHomeLandMain);
                            if (gui != null) endPos = gui.GetFlyEndUIPos(showModule);
                        }
                        else
                        {
                            var gui = Bean<UIMan>.Instance.GetWindow<GUIMainTownMenu>(WindowID.WinMainTownMenu);
                            if (gui != null) endPos = gui.GetFlyEndUIPos(showModule);
                        }
					}
					// A non-null tween keeps later ticks from starting the flight again.
					tween = TweenPosition.Begin(root, flyDuration, endPos, true);
					tween.AddOnFinished (new EventDelegate.Callback (OnFinished));
					if(needScale)
					{
						tweenS = TweenScale.Begin (gameObject, lifeTime - 0.02f, targetScale);
						tweenS.AddOnFinished (new EventDelegate.Callback (OnTweenScaleFinished));
					}
				}
			}
		}

		/// <summary>
		/// Resets life to MaxValue, so the icon does not report dead and can be reused from its
		/// start position.
		/// </summary>
		void OnFinished()
		{
			lifeTime = Single.MaxValue;
			root.SetActiveEx (false);
			root.transform.position = startPos;
            iconShowing = false;
            if (needShowUnlockEffect) Bean<TutorialMan>.Instance.TriggerModuleUnlockEffect(endPos);
        }

		void OnTweenScaleFinished()
		{
			transform.localScale = Vector3.one;
			root.SetActiveEx (false);
		}

	}
}
