/*
 * Shows first-clear rewards one at a time from the Cmd's list, using a four-state machine run in
 * late update. PICK takes the next bonus and starts its enter clip. ENTER waits for that clip to
 * end. SHOWING lets a hero-fragment count climb, and EXIT waits for the exit clip before returning
 * to PICK. One Counter, _showEslipe, times every phase and is redefined to a clip length or the
 * configured show time. A click is ignored while that counter runs. Bonuses are removed from the
 * Cmd's list as they are shown, and the window finishes when the list is empty.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using System;
    using System.Collections.Generic;
    using Unique;
    using UnityEngine;

    public class GUIFightFirstPassReward : GUIWindow
    {
        /// <summary>
        /// Shared timer for all phases; Redefine resets its limit to whatever duration the current
        /// phase waits on.
        /// </summary>
        private Counter _showEslipe = new Counter(0f);
        private PageStatus _status = PageStatus.STATUS_PICK;

        public GameObject goCash;
        public GameObject goHeroFragment;
        public UILabel lbCashNum;
        public UILabel lbFrammentTotal;
        public UILabel lbFragmentNum;
        public UISlider sldFragmentProgress;
        public Animation animCash;
        public Animation animFragment;
        public Collider btnNext;
        public UILabel goAddNum;
        /// <summary>
        /// Panel animation now on screen; it is set to null once its exit clip starts, so a second
        /// click does not replay that clip.
        /// </summary>
        private Animation _currentAnimation;
        private ConfBonus _currentBonus;

        private Cmd Command =>
            base.GetCmd<Cmd>();

        protected override void OnInit()
        {
            base.OnInit();
            this._showEslipe.Redefine(Config.fight.ui.firstPassRewardShowTime);
            this.btnNext.OnClick(new Action(this.OnClickNext));
        }

        protected override void OnShow()
        {
            base.OnShow();
            if ((this.Command == null) || (this.Command.Bonuses == null))
            {
                base.Finish(null, false);
            }
            this._currentAnimation = null;
            // The counter is pushed past its limit, so nothing waits on an old timer before
            // PickItem sets its own length.
            this._showEslipe.Exceed();
            this._status = PageStatus.STATUS_PICK;
        }

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            // PICK lasts a single frame and always moves to ENTER, even when PickItem chose no
            // animation or finished the window.
            if (this._status == PageStatus.STATUS_PICK)
            {
                this.PickItem();
                this._status = PageStatus.STATUS_ENTER;
            }
            else if (this._status == PageStatus.STATUS_ENTER)
            {
                // When the enter time has passed, the page moves to SHOWING. For a non-cash bonus
                // the counter restarts with the show time so the fragment count can climb, and a
                // "+N" label appears; bonus_count 5 gives "+5".
                if (this._showEslipe.Increase(Time.deltaTime))
                {
                    this._status = PageStatus.STATUS_SHOWING;
                    if ((this._currentBonus != null) && (this._currentBonus.bonus_type != EGoodsType.GOODS_CASH))
                    {
                        this._showEslipe.Redefine(Config.fight.ui.firstPassRewardShowTime);
                        this.goAddNum.text = $"+{this._currentBonus.bonus_count}";
                        this.goAddNum.SetActiveEx(true);
                    }
                }
            }
            else if (this._status == PageStatus.STATUS_SHOWING)
            {
                // Cash rewards have no count-up, so SHOWING just waits for a click.
                if ((this._currentBonus != null) && (this._currentBonus.bonus_type != EGoodsType.GOODS_CASH))
                {
                    this.FragmentSldAnim();
                }
            }
            else if ((this._status == PageStatus.STATUS_EXIT) && this._showEslipe.Increase(Time.deltaTime))
            {
                this._status = PageStatus.STATUS_PICK;
            }
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
        }

        private void OnClickNext()
        {
            // A click does nothing while the enter clip, the fragment count-up or the exit clip is
            // still timing.
            if (this._showEslipe.IsNotExceed())
            {
                return;
            }
            AnimationState state;
            if (this._currentAnimation != null)
            {
                // The exit clip plays only if it exists, and its length becomes the wait for the
                // EXIT phase.
                state = this._currentAnimation["a_ui_battle_finish_tips_exit"];
                if (state != null)
                {
                    this._currentAnimation.Play("a_ui_battle_finish_tips_exit");
                    this._showEslipe.Redefine(state.length);
                    this._currentAnimation = null;
                }
            }
            // Only a click during SHOWING moves the state on to EXIT.
            if (this._status == PageStatus.STATUS_SHOWING)
            {
                this._status = PageStatus.STATUS_EXIT;
            }
        }

        private void PickItem()
        {
            // This is the Cmd's own list and it is consumed in place, so each bonus is shown once.
            List<ConfBonus> bonuses = this.Command.Bonuses;
            if (bonuses.Count > 0)
            {
                this._currentBonus = bonuses[0];
                // A cash bonus shows the cash panel. Only the bonus whose id matches
                // heroQuinnFragmentItemId shows the fragment panel. Any other bonus is removed
                // from the list without either panel being updated.
                if (this._currentBonus.bonus_type == EGoodsType.GOODS_CASH)
                {
                    this.goCash.SetActiveEx(true);
                    this.goHeroFragment.SetActiveEx(false);
                    this.lbCashNum.SetTextEx(this._currentBonus.bonus_count);
                    this._currentAnimation = this.animCash;
                }
                else if (this._currentBonus.bonus_id == Config.fight.reward.heroQuinnFragmentItemId)
                {
                    this.goCash.SetActiveEx(false);
                    this.goHeroFragment.SetActiveEx(true);
                    this.goAddNum.SetActiveEx(false);
                    ConfItem item = Config.Get<ConfItem>(this._currentBonus.bonus_id, true);
                    if ((item != null) && (item is ConfItemHeroFragment))
                    {
                        ConfItemHeroFragment fragmentItem = item as ConfItemHeroFragment;
                        // The first count shown is the held amount minus this bonus, which is the
                        // amount before the reward. Holding 30 after a bonus of 10, with 50
                        // needed, shows "20/50" and puts the slider at 0.4.
                        int num = Bean<ItemMan>.Instance.GetItemCountByID(this._currentBonus.bonus_id) - this._currentBonus.bonus_count;
                        int req_fragment_count_to_convert = fragmentItem.req_fragment_count_to_convert;
                        this.lbFragmentNum.SetTextEx($"{num}/{req_fragment_count_to_convert}");
                        // The label's current text is used as the format string and is filled with
                        // the required count.
                        this.lbFrammentTotal.SetTextEx(string.Format(this.lbFrammentTotal.text, req_fragment_count_to_convert));
                        this.sldFragmentProgress.value = (1f * num) / req_fragment_count_to_convert;
                        this._currentAnimation = this.animFragment;
                    }
                }
                bonuses.RemoveAt(0);
                if (this._currentAnimation != null)
                {
                    // The enter clip's length becomes the ENTER wait; if the clip is missing, the
                    // counter keeps its previous state.
                    AnimationState enterState = this._currentAnimation["a_ui_battle_finish_tips_enter"];
                    if (enterState != null)
                    {
                        this._currentAnimation.Play("a_ui_battle_finish_tips_enter");
                        this._showEslipe.Redefine(enterState.length);
                    }
                }
            }
            else
            {
                // An empty list ends the window.
                base.Finish(null, false);
            }
        }

        private void FragmentSldAnim()
        {
            // Runs each frame of SHOWING until the counter passes the show time.
            if (!this._showEslipe.IsExceed())
            {
                this._showEslipe.Increase(Time.deltaTime);
                ConfItem item = Config.Get<ConfItem>(this._currentBonus.bonus_id, true);
                if ((item != null) && (item is ConfItemHeroFragment))
                {
                    ConfItemHeroFragment fragmentItem = item as ConfItemHeroFragment;
                    int heldBack = 0;
                    if (this._showEslipe.IsNotExceed())
                    {
                        // heldBack is the part of the bonus not yet counted up: bonus_count times
                        // RemainNormalized, truncated to an int. A bonus of 10 at 0.35 holds back
                        // 3, so the label shows the held count minus 3. Once the counter is
                        // exceeded, heldBack stays 0 and the full count shows.
                        heldBack = (int) (this._currentBonus.bonus_count * this._showEslipe.RemainNormalized);
                    }
                    int shownCount = Bean<ItemMan>.Instance.GetItemCountByID(this._currentBonus.bonus_id) - heldBack;
                    int req_fragment_count_to_convert = fragmentItem.req_fragment_count_to_convert;
                    this.lbFragmentNum.SetTextEx($"{shownCount}/{req_fragment_count_to_convert}");
                    this.lbFrammentTotal.SetTextEx(string.Format(this.lbFrammentTotal.text, req_fragment_count_to_convert));
                    this.sldFragmentProgress.value = (1f * shownCount) / ((float) req_fragment_count_to_convert);
                    this._currentAnimation = this.animFragment;
                }
            }
        }

        public class Cmd : CmdBase
        {
            /// <summary>
            /// Rewards to show, in order; entries are removed as each one is picked.
            /// </summary>
            public List<ConfBonus> Bonuses;

            public Cmd(List<ConfBonus> bonuses) : base(CmdID.CmdFightFirstPassReward)
            {
                this.Bonuses = bonuses;
            }
        }

        private enum PageStatus
        {
            STATUS_PICK,
            STATUS_ENTER,
            STATUS_SHOWING,
            STATUS_EXIT
        }
    }
}
