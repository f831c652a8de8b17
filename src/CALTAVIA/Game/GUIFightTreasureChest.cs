/*
 * Opens a reward chest. The chest prefab from boxBundle is instantiated under boxParent and its
 * open animation plays, then the award panel scales up and the critical marker and get button
 * appear. After a last UI animation, the get button closes the window. _OnLateUpdate moves a page
 * state machine forward on a single timer. The bundle is preloaded before OnShow, which reads it.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using System.Collections;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIFightTreasureChest : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public List<ConfBonus> Bonuses;
			public Cmd(List<ConfBonus> bonuses) : base(CmdID.CmdFightTreasureChest)
			{
				Bonuses = bonuses;
			}
		}

		[UnityEngine.Serialization.FormerlySerializedAs("item")]
		public UITransformStatus itemStatus;
		[UnityEngine.Serialization.FormerlySerializedAs("itemAward")]
		public List<UIUnifiedIcon> iconAwards;
		public UnityEngine.Collider btnGet;
		public UnityEngine.Transform boxParent;
		public string boxBundle;
		public UnityEngine.GameObject goCritical;

		private enum PageState
		{
			OpeningBox,
			ShowingAwards,
			UIAnimation,
			Finished
		}
		/// <summary>
		/// Phase lengths for the opening and scaling steps, counted in time that ignores
		/// Time.timeScale.
		/// </summary>
		public float openAnimationTime = 2.0f;
		public float scalingAnimationTime = 0.3f;
		private Unique.Counter animTimer = new Unique.Counter(0);
		private PageState state = PageState.OpeningBox;
		private Animator animator;
		private string OpenStr = "open";

		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(boxBundle));
		}

		override protected void  OnInit()
		{
			base.OnInit();
			btnGet.OnClick(OnClickGet);
		}

		private void OnClickGet()
		{
			if (state == PageState.Finished)
			{
				Finish();
			}
		}

		override protected void OnShow()
		{
			base.OnShow();
			var prefab = Singleton<ResourceManAsync>.Instance.GetLoadedMainAsset(boxBundle) as GameObject;
			var animatorObj = UnityEngine.Object.Instantiate(prefab);
			if (animatorObj != null)
			{
				animator = animatorObj.GetComponent<Animator>();
			}
			// Without an Animator on the prefab instance, the window closes at once.
			if (animator == null)
			{
				Finish();
				return;
			}
			var data = GetCmd<Cmd>().Bonuses;
			for (int i = 0; i < data.Count; ++i)
			{
				var item = data[i];
				if (Singleton<DataRun>.Instance.dungeons.preDungeonRewardCritical)
				{
					// Shows half of each reward's count when the last dungeon reward was critical,
					// e.g. 10 becomes 5; odd counts round down. The shared ConfBonus objects keep
					// their original counts. Each icon index must exist in iconAwards.
					var originalCount = item.bonus_count;
					item.bonus_count /= 2;
					iconAwards[i].ShowEx(item);
					item.bonus_count = originalCount;
					continue;
				}
				iconAwards[i].ShowEx(item);
			}
			goCritical.SetActiveEx(false);
			// itemStatus is switched by the number of rewards, given as a string.
			itemStatus.SetStatus(data.Count.ToString());

			// The panel starts hidden at scale zero, and the get button stays hidden until the
			// awards are shown.
			itemStatus.transform.localScale = UnityEngine.Vector3.zero;
			btnGet.gameObject.SetActiveEx(false);
			itemStatus.gameObject.SetActiveEx(false);
			animator.SetBool(OpenStr, true);
			animatorObj.transform.SetParent(boxParent, false);
			// Moves every transform of the chest onto boxParent's layer so the whole hierarchy
			// shares its parent's layer.
			var ts = animatorObj.GetComponentsInChildren<UnityEngine.Transform>();
			for (int i = 0; i < ts.Length; ++i)
			{
				ts[i].gameObject.layer = boxParent.gameObject.layer;
			}
			

			animTimer.Redefine(openAnimationTime);
			state = PageState.OpeningBox;
		}

		override protected void _OnLateUpdate()
		{
			base._OnLateUpdate();
			// Dividing by timeScale makes the phases run in unscaled time, e.g. at timeScale 0.5 a
			// 2 second opening still takes 2 real seconds.
			animTimer.Increase(UnityEngine.Time.deltaTime / UnityEngine.Time.timeScale);
			if (animTimer.IsExceed())
			{
				// Each phase ends when the timer runs out. OpeningBox shows the panel;
				// ShowingAwards sets full scale, shows the critical marker and the button, and
				// plays the UI animation for one more unit; UIAnimation then allows closing.
				if (state == PageState.OpeningBox)
				{
					itemStatus.gameObject.SetActiveEx(true);
					animTimer.Redefine(scalingAnimationTime);
					state = PageState.ShowingAwards;
				}
				else if (state == PageState.ShowingAwards)
				{
					goCritical.SetActiveEx(Singleton<DataRun>.Instance.dungeons.preDungeonRewardCritical);

					itemStatus.transform.localScale = UnityEngine.Vector3.one;
					btnGet.gameObject.SetActiveEx(true);
					animTimer.Redefine(1);
					PlayUIAnimation(AnimationPlayCondition.Custom);
					state = PageState.UIAnimation;
				}
				else if (state == PageState.UIAnimation)
				{
					state = PageState.Finished;
				}
			}
			else
			{
				if (state == PageState.ShowingAwards)
				{
					// Scale follows the timer, e.g. halfway through a 0.3 second phase the panel
					// is at 0.5.
					itemStatus.transform.localScale = UnityEngine.Vector3.one * animTimer.CurrentNormalized;
				}
			}
		}

		/// <summary>
		/// Destroys the chest instance created in OnShow.
		/// </summary>
		protected override void OnBeforeDestroy()
		{
			base.OnBeforeDestroy();
			if (animator != null)
			{
				GameObjectUtil.Destroy(animator.gameObject);
			}
		}
	}
}
