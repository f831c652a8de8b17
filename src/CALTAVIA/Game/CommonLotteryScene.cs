/*
 * Holds the one active 3D backdrop behind a lottery window in the static Instance. LoadScene
 * creates a subclass for a situation through the appended-model manager, stores it in Instance,
 * then Init runs the subclass hook and moves the shared camera to cameraTrans. The play methods
 * forward to virtual hooks, and PlayOnce and PlayTenth schedule the caller's callback after the
 * delay that the hook returns. UnloadScene runs the subclass cleanup, sends the camera back to
 * following the leader and clears Instance, so LoadScene and UnloadScene are meant to be called in
 * pairs.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using Unique;
using Unique.Cameras;
using UnityEngine;

namespace CALTAVIA.Game
{
	public abstract class CommonLotteryScene : MonoBehaviour
	{		
		public static CommonLotteryScene Instance = null;

		public Transform cameraTrans;

        public static void PreloadBeforeShow(UISceneModelSituation situation,IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(situation, operations);
        }

		public static void LoadScene(GUIWindow window,UISceneModelSituation situation)
		{
			GameObject anchor = null;
			// The config picks the Instantiate overload: an empty data_name asks for no anchor,
			// otherwise an anchor object is also returned but not used afterwards.
			var conf = Config.Get_E<UISceneModelSituation, ConfUiSceneModel>(situation,true);
			if(string.IsNullOrEmpty(conf.data_name))
				Singleton<UIAppendedModelMan>.Instance.Instantiate<CommonLotteryScene>(window.GetNode(),situation,out Instance);
			else
				Singleton<UIAppendedModelMan>.Instance.Instantiate<CommonLotteryScene>(window.GetNode(),situation,out anchor,out Instance);
			
			// Instance stays null when instantiation fails; this is logged as a config error, not
			// thrown.
			if(Instance != null)
			{
				Instance.Init();
			}
			else
			{
				LogMan.Error("common ui scene config is wrong.");
			}
		}

		public static void UnloadScene()
		{
			if(Instance != null)
			{
				Instance.Destroy();
				// Clearing Instance means a second UnloadScene logs a warning instead of running
				// the cleanup twice.
				Instance = null;
			}
			else
			{
				LogMan.Warning("common instance is null");
			}
		}

		private void Init()
		{
			this.OnInit();
			// The camera is placed only after OnInit, so a subclass can set up its objects before
			// the view moves.
			SmartCamera.Instance.SetPosition(cameraTrans.position);
			SmartCamera.Instance.SetRotation(cameraTrans.rotation);
		}

		private void Destroy()
		{
			this.OnCustomDestroy();
			SmartCamera.Instance.FollowHostLeader();
		}

		public void PlayOnShow()
		{
			this.OnPlayOnShow();
		}

		public void PlayOnce(Action finished)
		{
			// With the base hook returning 0, finished is queued with zero wait; the equipment
			// scene returns 0.4 instead.
			float delta = this.OnPlayOnce();
			Bean<TimeMan>.Instance.AddWaitTimeAction(delta,finished);
		}

		public void PlayAnimFinished()
		{
			this.OnPlayFinished();
		}

		public void PlayTenth(Action finished)
		{
			float delta = this.OnPlayTenth();
			Bean<TimeMan>.Instance.AddWaitTimeAction(delta,finished);
		}

		protected virtual float OnPlayOnce()
		{
			return 0.0f;
		}

		protected virtual float OnPlayTenth()
		{
			return 0.0f;
		}

        protected virtual void OnPlayOnShow()
        {
        }

        protected virtual void OnPlayFinished()
        {
        }
     
        protected virtual void OnInit()
        {
        }

        protected virtual void OnCustomDestroy()
        {
        }
    }
}
