/*
 * Shows one fighter's rank, name and team HP as a percentage and as two sliders. The front slider
 * jumps straight to the current ratio. The back slider eases from its old value down to the new
 * one over a 0.8-second counter after each loss, and both sliders snap up together when HP rises.
 */
using UnityEngine;
using Client;
using Client.Character;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightArenaPlayerInfo : MonoBehaviour
    {
        public UILabel lblRank;
        public UILabel lblName;
        public UILabel lblHP;
        public UISlider sldHPFront;
        public UISlider sldHPBack;

        private Player _player;
        private float _srcHPBack;
        /// <summary>
        /// Target of the back slider's easing; it also serves as the last ratio seen, to detect
        /// rises and drops.
        /// </summary>
        private float _dstHPBack;
        private Counter _counter = new Counter(0.8f);

        public void Init(Player p, int rank)
        {
            _player = p;
            lblName.SetTextEx(_player.info.Name);
            lblRank.SetTextEx(rank.ToString());
        }

        public void LateTick(float deltaTime)
        {
            if (_player == null) return;

            var all = 0f;
            var cur = 0f;
            // Sums HP over the hero slots, stopping at the first empty slot. Each value is cast to
            // `long`, which drops any fraction before it is added.
            for (var i = 0; i < Player.HeroNum; ++i)
            {
                var hero = _player.GetHero(i);
                if (hero == null)
                {
                    break;
                }
                all += (long)hero.GetHPMax();
                cur += (long)hero.GetCurrentHP(true);
            }
            var ratio = cur / all;

            if (ratio > this._dstHPBack)
            {
                this._srcHPBack = this._dstHPBack = ratio;
                sldHPFront.SetSliderValueEx(ratio);
                sldHPBack.SetSliderValueEx(ratio);
                _counter.Exceed();
            }
            else if (ratio < this._dstHPBack)
            {
                // A drop restarts the easing from wherever the back slider currently is, so
                // repeated hits chain smoothly.
                this._srcHPBack = this.sldHPBack.value;
                this._dstHPBack = ratio;
                sldHPFront.SetSliderValueEx(ratio);
                _counter.Reset();
            }

            var i32Ratio = Mathf.FloorToInt(ratio * 100f);
            // Keeps a nearly dead team from reading 0%. For example, a ratio of 0.004 floors to 0
            // and is shown as 1%.
            if (i32Ratio == 0 && ratio > 0f) i32Ratio = 1;
            lblHP.SetTextEx(i32Ratio.ToString() + "%");

            if (_counter.IsNotExceed())
            {
                _counter.Increase(deltaTime);
                sldHPBack.SetSliderValueEx(Mathf.Lerp(_srcHPBack, _dstHPBack, _counter.CurrentNormalized));
            }
        }

    }
}
