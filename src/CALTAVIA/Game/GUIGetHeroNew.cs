/*
 * Shows the new-hero panel that accompanies a hero acquisition animation. ShowGetNewHero stores
 * the hero, the fragment flag and the finish callback in static fields, then preloads and plays
 * the hero's animation. OnShow reads those statics together with the command's template and side
 * parameter. When the animation completes, the stored callback runs once and the window closes.
 * OnHide finishes the tracked animation controller and hides the share window.
 */
using UnityEngine;
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// GUI get hero new.
	/// </summary>
	public class GUIGetHeroNew : CALTAVIA.Unity.GUIWindow
	{
		private CALTAVIA.Unity.CmdUniversal shareCmd = null;
		public  GameObject btnClose;
		
		public UILabel changeToFragmentsTips;
		public GUIGetHeroSubInfo leftInfo;
		public GUIGetHeroSubInfo rightInfo;
		public GameObject[] InvisibleObjects;
		
		/// <summary>
		/// 命令
		/// </summary>
		public class Cmd : CALTAVIA.Unity.CmdBase
		{
			public readonly Anim.Config.AnimTemplate template;
			public readonly string parameter;
			
			/// <summary>
			/// Leaves template and parameter null, which sends OnShow down the warning-and-close
			/// path.
			/// </summary>
			public Cmd() : base(CmdID.CmdGetHeroNew)
			{
			}
			public Cmd(Anim.Config.AnimTemplate template, string parameter) : base(CmdID.CmdGetHeroNew)
			{
				this.template = template;
				this.parameter = parameter;
			}
		}
		
		/// <summary>
		/// 命令内容
		/// </summary>
		private Cmd Command {

			get { return GetCmd<Cmd> (); }
		}
		
		protected override void OnInit()
		{
			base.OnInit ();
			UIEventUtils.OnClick(btnClose, OnClickLockBack);
			leftInfo.OnInit();
			rightInfo.OnInit();
		}
		
		protected override void OnShow()
		{		
			base.OnShow();
			var template = Command.template;
			var param = Command.parameter;
			
			var cmd = Bean<CALTAVIA.Unity.UIMan>.Instance.GetCmd<GUIAnim.Cmd>(CmdID.CmdAnim);
			if (cmd != null)
                cmd.SetSkipEnable(null);
			// The template, a non-empty parameter and a stored hero are all required; without any
			// one of them the window logs a warning and closes itself.
			if (template != null &&
				!string.IsNullOrEmpty(param) &&
				confHero != null) 
			{
				var lst = Anim.AnimManager.Instance.GetPlayingControllers(Command.template.id);
				// Only the first playing controller for the template is kept, so that OnHide can
				// finish it.
				if (lst.Count > 0)
					controller = lst[0];
				if(changeToFragments)
				{
					var bonus = HeroTool.GetHeroConfToFragments(confHero.id);
					changeToFragmentsTips.SetActiveEx(true);
					changeToFragmentsTips.SetTextEx(Locale.L("ui.hero.got.change.to.fragments",bonus.bonus_count));
				}
				else
				{
					changeToFragmentsTips.SetActiveEx(false);
				}
				// The parameter picks the side. "left" shows the left panel and opens the share
				// window with false; "right" shows the right panel and passes true. Any other
				// value closes the window.
				if (param == "left") {
					leftInfo.SetActiveEx(true);
					rightInfo.SetActiveEx(false);
					leftInfo.SetHero(confHero);
					shareCmd = ShareMan.OpenShareWindow(false, InvisibleObjects);
				}
				else if(param == "right")
				{
					rightInfo.SetActiveEx(true);
					leftInfo.SetActiveEx(false);
					rightInfo.SetHero(confHero);
					shareCmd = ShareMan.OpenShareWindow(true, InvisibleObjects);
				} else {
					LogMan.Warning("@美术人员，动画参数未知，请查看参数{0}", param);
					Finish (null, false);
				}
			} else {
				LogMan.Warning("@美术人员，动画参数未知，请查看参数{0}", param);
				Finish (null, false);
			}
		}
		
		protected override void OnHide()
		{
			base.OnHide();
			if(controller!=null)
			{
				controller.Finish();
				controller = null;
			}
			if(shareCmd !=null)
			{
				Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdShareCommon);
				shareCmd = null;
			}

		}
		Anim.AnimController controller;
		/// <summary>
		/// These are static, so only one pending hero is held at a time; a second ShowGetNewHero
		/// call before the first animation ends overwrites the hero, the flag and the callback.
		/// </summary>
		static ConfHero confHero;
		static bool changeToFragments = false;
		static FFAction OnFinish;
		
		public static void ShowGetNewHero(ConfHero hero,bool isChangeToFragment ,System.Action onFinish)
		{
			if (hero != null) {
				confHero = hero;
				changeToFragments = isChangeToFragment;
				if (onFinish != null)
					OnFinish = new FFAction (onFinish);
				else
					OnFinish = null;
				// The completion callback acts only while OnFinish is set. It runs OnFinish,
				// clears it so it cannot run twice, and closes the window if one is open. With a
				// null onFinish, the window is not closed here.
				AnimPreloader.PreloadAndPlay (hero.get_anim_id, null, () => {
					if (OnFinish != null) {
						OnFinish ();
						OnFinish = null;
						GUIGetHeroNew win = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUIGetHeroNew> (WindowID.WinGetHeroNew); 
                        if (win)
						    win.Finish (null, false);
					}
				});
			}	
		}

	}
}
