/*
 * Shows one floating buff or debuff text in a fight and counts down how long it stays. SetBuff
 * picks the buff or debuff branch, plays that branch's animation, and fills its gradient label and
 * arrow icon. It also restarts the timer from the fight UI config and attaches the follower to the
 * target. The owner then calls Tick each frame to move the text and drain the timer until IsDead
 * turns true, and calls Recycle before reuse to detach and stop the animations.
 */
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightBuff : MonoBehaviour
    {
        public int CharacterID { get; set; }

        /// <summary>
        /// Turns true only once Tick has drained the time below zero; a value of exactly zero still
        /// counts as alive.
        /// </summary>
        public bool IsDead { get { return _leftTime < 0; } }

        [SerializeField]
        public GameObject goBuff;
        [SerializeField]
        public UIGradientLabel lblBuff;
        [SerializeField]
        public GameObject goDebuff;
        [SerializeField]
        public UIGradientLabel lblDebuff;
        [SerializeField]
        public GameObject goBuffUpIcon;
        [SerializeField]
        public GameObject goDebuffDownIcon;

        float _leftTime;

        TransformFollower2D _follower = new TransformFollower2D();

        public void SetBuff(string text, bool isDebuff, ITransformObject target, Vector3 offset, Color upColor, Color downColor, bool locale = true)
        {
            NGUITools.SetActiveChildren(goDebuff, isDebuff);
            NGUITools.SetActiveChildren(goBuff, !isDebuff);

            Animation anim = (isDebuff ? goDebuff : goBuff).GetComponent<Animation>();
            if (anim != null)
                anim.Play();

            // With locale false the text is shown as passed, with no lookup.
            string buff = locale ? Locale.L(text) : text;
            if (isDebuff)
            {
                // downColor goes on the top corners and upColor on the bottom ones, the same in
                // both branches.
                lblDebuff.colorUpLeft = downColor;
                lblDebuff.colorUpRight = downColor;
                lblDebuff.colorDownLeft = upColor;
                lblDebuff.colorDownRight = upColor;

                // The arrow is swapped for the icon: every arrow is stripped and the icon shown,
                // so "ATK↓" displays "ATK" plus the icon.
                if (buff.Contains("↓"))
                {
                    goDebuffDownIcon.SetActiveEx(true);
                    buff = buff.Replace("↓", "");
                }
                else
                {
                    goDebuffDownIcon.SetActiveEx(false);
                }
                lblDebuff.text = buff;
            }
            else
            {
                lblBuff.colorUpLeft = downColor;
                lblBuff.colorUpRight = downColor;
                lblBuff.colorDownLeft = upColor;
                lblBuff.colorDownRight = upColor;

                if (buff.Contains("↑"))
                {
                    goBuffUpIcon.SetActiveEx(true);
                    buff = buff.Replace("↑", "");
                }
                else
                {
                    goBuffUpIcon.SetActiveEx(false);
                }
                lblBuff.text = buff;

            }

            // Restarts the lifetime, so a recycled instance again shows for the full configured
            // time.
            _leftTime = Config.fight.ui.buffTextVisibleTime;

            _follower.Init(transform, target, offset, false, 1f, 0.5f);
        }

        public void Tick(float deltaTime)
        {
            _follower.LateTick();
            _leftTime -= deltaTime;
        }

        public void Recycle()
        {
            _follower.Clear();

            _StopAnimation(goDebuff);
            _StopAnimation(goBuff);
        }

        private void _StopAnimation(GameObject go)
        {
            if (go != null)
            {
                Animation anim = go.GetComponent<Animation>();
                if (anim != null)
                    anim.Stop();
            }
        }
    }
}
