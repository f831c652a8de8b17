/*
 * Shows the dungeon countdown and a short notice whenever the countdown changes. Init hides the
 * whole widget for dungeons with no countdown. Tick passes the rounded-up remaining time to the
 * counting display and hides the notice when its timer runs out. _Increase, subscribed in Init and
 * removed in Destroy, formats the change and restarts the notice.
 */
using UnityEngine;

using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIFightMainDungeonTime : MonoBehaviour
    {
        public UILabel lbTimeChange;
        public GUITimeCounting counting;
        /// <summary>
        /// Remaining display time of the change notice; reset to the length of the notice animation
        /// each time it is shown.
        /// </summary>
        float _timeChangeAniTime = 3f;

        bool _isShow = true;

        public void Init()
        {
            lbTimeChange.SetActiveEx(false);
            Singleton<Client.StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.FightCountdownIncrease, _Increase);

            ConfDungeon dungeon = Config.Get<ConfDungeon>(StageManager.Instance.CurrentDungeonID, true);
            // A zero countdown in the config hides the widget, and Tick then returns early.
            if (dungeon.countdown.IsZero())
            {
                _isShow = false;
                gameObject.SetActiveEx(false);
            }
            else
            {
                _isShow = true;
                gameObject.SetActiveEx(true);
            }

            counting.Init();
        }


        public void Tick(float delta)
        {
            if (!_isShow)
                return;

            // Rounded up so a whole second stays on screen until it fully elapses. Example: 12.3 s
            // left shows 13.
            var countdown = Mathf.CeilToInt(Bean<UnityFightMan>.Instance.Core.GetCountdown());
            counting.Tick(countdown);

            _timeChangeAniTime -= delta;
            if (_timeChangeAniTime < 0)
            {
                lbTimeChange.SetActiveEx(false);
            }
        }

        public void Destroy()
        {
            Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.FightCountdownIncrease, _Increase);
        }

        private void _Increase(Client.StageEvent e)
        {
            FightCountdownIncreaseEvent evt = e as FightCountdownIncreaseEvent;
            // Changes within ±0.000001 keep the previous text, but the notice still replays.
            // Example: +2.5 shows "+2.5s!" in green; −3 shows "-3s!" in red, because the format
            // prints no zero decimal.
            if (evt.increment > 0.000001f)
            {
                lbTimeChange.SetTextEx(string.Format("+{0:####.#}s!", evt.increment), Color.green);
            }
            else if (evt.increment < -0.000001f)
            {
                lbTimeChange.SetTextEx(string.Format("{0:####.#}s!", evt.increment), Color.red);
            }

            _PlayTimeChangeAnimation();
        }

        private void _PlayTimeChangeAnimation()
        {
            if (lbTimeChange == null)
                return;

            // Falls back to 3 s when the label has no Animation; otherwise the notice lasts as
            // long as its clip.
            _timeChangeAniTime = 3f;
            Animation ani = lbTimeChange.GetComponent<Animation>();

            if (ani != null)
            {
                _timeChangeAniTime = ani.clip.length;
            }

            lbTimeChange.SetActiveEx(true);
        }
    }
}
