/*
 * Evolve-result window. It loads the hero scene and plays an effect sequence on the hero model;
 * once the sequence ends it reveals panels with the captain's name, stars, old and new grade
 * titles and the new grade's effects. OnShow resets the sequence state and registers
 * OnPlayingEffectSequence, which the scene model calls with the elapsed time and item flags. A
 * small state machine there hides and reshows the hero around two effect items, waits 1.5 seconds,
 * turns the panels on, and enables the objective object 2 seconds later. OnHide unregisters the
 * callback and unloads the scene.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using LuaInterface;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUICaptainEvolveScene : GUIWindow
    {
        #region Initialize

        /// <summary>
        /// The captain may be null; OnShow and OnRefresh then return early.
        /// </summary>
        public class Cmd : CmdBase
        {
            public DataCaptain captain;

            public Cmd(DataCaptain captain)
                : base(CmdID.CmdCaptainEvolveScene)
            {
                this.captain = captain;
            }
        }

        [AutoLuaApi]
        public GameObject[] Panels;
        [AutoLuaApi]
        public UILabel HeroName;
        [AutoLuaApi]
        public UIHeroStars HeroStar;
		[AutoLuaApi]
		public UISprite HeroFeature;
        [AutoLuaApi]
        public UILabel oldGradeNameLabel;
        [AutoLuaApi]
        public UILabel newGradeNameLabel;
        [AutoLuaApi]
        public UILabel PanelTitle;
        [AutoLuaApi]
        public GUICaptainEvolveEffectPanel effectPanel;

        [AutoLuaApi]
        public UILabel CloseInfo;

        [AutoLuaApi]
        public GameObject objective;

        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        private DataCaptain captain = null;
        private DataHero hero;
        /// <summary>
        /// Sequence state: 0 waits for the first item to end, 1 has the hero hidden until the
        /// second ends, 2 counts the delay, 3 is finished and later calls fall to the default case.
        /// </summary>
        private int SequenceState_;
        /// <summary>
        /// Elapsed time at which state 2 was entered; the 1.5 second delay is measured from it.
        /// </summary>
        private float RelativeTime_;

        #endregion

        #region LifyCircle

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Scene assets are added to the operation list before the base preload runs.
            HeroSceneModel.PreloadBeforeShow(operations, UISceneModelSituation.Hero);

            base.OnPreloadBeforeShow(operations);
        }

        protected override void OnInit()
        {
            base.OnInit();
            HeroStar.OnInit();
            objective.OnClick(OnClickLockBack);
        }

        protected override void OnShow()
        {
            base.OnShow();
            captain = Command != null ? Command.captain : null;

            if (captain == null)
                return;

            hero = captain.Hero;
            SequenceState_ = 0;
            // Panels and the objective stay hidden until the sequence reaches state 3.
            EnablePanels(false);
            HeroSceneModel.LoadScene(this);
            HeroSceneModel.SwitchToCenter();
            HeroSceneModel.ShowHero(hero, false, false);
            HeroSceneModel.PlayFadeIn();
            HeroSceneModel.AddEffectPlayerCallback(OnPlayingEffectSequence);
            HeroSceneModel.PlayEffectSequence(2, HeroSceneModel.Target.Hero);
            objective.SetActiveEx(false);
        }

        protected override void OnHide()
        {
            base.OnHide();
            
            // Pairs with the registration in OnShow, so no further sequence updates reach a hidden
            // window.
            HeroSceneModel.DelEffectPlayerCallback(OnPlayingEffectSequence);
            HeroSceneModel.UnloadScene();
        }

        #endregion

        #region Events

        private void OnPlayingEffectSequence(float elasped_time, int active_item_flag, int dead_item_flag)
        {
            bool dead1 = (dead_item_flag & 0x0001) != 0;  //critical1
            bool dead2 = (dead_item_flag & 0x0004) != 0;  //critical2

            // Each call checks the end flags of the two effect items against the current state; a
            // state moves at most one step per call.
            switch (SequenceState_) {
                case 0:
                    // If both effects end in the same call, the hero stays shown and the sequence
                    // goes straight to state 2.
                    if (dead1) {
                        if (!dead2) {
                            SequenceState_ = 1;
                            HeroSceneModel.HideHero();
                        } else {
                            SequenceState_ = 2;
                            RelativeTime_ = elasped_time;
                        }
                    }
                    break;
                case 1:
                    // The hero hidden in state 0 is shown again when the second item ends, and the
                    // delay starts from this call.
                    if (dead2) {
                        SequenceState_ = 2;
                        RelativeTime_ = elasped_time;
                        HeroSceneModel.ShowHero(hero, false, false);
                    }
                    break;
                case 2:
                    // E.g. entering state 2 at 3.0 seconds, panels turn on at the first call after
                    // 4.5 seconds.
                    if (elasped_time - RelativeTime_ > 1.5f) {
                        SequenceState_ = 3;
                        EnablePanels(true);
                        PlayUIAnimation(AnimationPlayCondition.Show);

                        Bean<TimeMan>.Instance.AddWaitTimeAction(2f, () => { 
                            objective.SetActiveEx(true);
                        }, true); //不受time scale影响，因为这时候time scale已经设为0了
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region RefreshPage

        protected override void OnRefresh()
        {
            base.OnRefresh();
            // Nothing is refreshed when OnShow found no captain.
            if (captain == null)
                return;
            RefreshCaptainInfo();
            RefreshCaptainGradeInfo();
            RefreshUnlockInfo();
        }

        
		private void RefreshCaptainInfo()
		{
            if (hero == null)
				return;         

            HeroFeature.SetSpriteEx(hero.Conf.feature_icon_sprite);
            HeroName.SetTextEx(hero.NameWithColor);
            HeroStar.SetStarsNew(hero.Star, false);
		}

        private void RefreshCaptainGradeInfo()
        {
            // Old title uses the previous grade, e.g. grade 3 shows titles for grades 2 and 3.
            oldGradeNameLabel.SetTextEx(CaptainTool.CaptainGradeTitle(captain.grade-1, false));
            newGradeNameLabel.SetTextEx(CaptainTool.CaptainGradeTitle(captain.grade, false));
        }

		void RefreshUnlockInfo ()
		{
            // The effect panel lists what the new grade unlocks.
            if (effectPanel != null)
                effectPanel.Show(captain.CaptainId, captain.grade);
		}

        #endregion

        #region Helpers

        private void EnablePanels(bool enable)
        {
            // Panels must be assigned, since its length is read with no null check.
            int nPanels = Panels.Length;
            for (int i = 0; i < nPanels; ++i)
            {
                Panels[i].SetActiveEx(enable);
            }
        }

        #endregion
    }
}
