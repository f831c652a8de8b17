/*
 * Drives one reward card that can be flipped. A click on btnFlop reports the card to the OnFlop
 * callbacks, and the owner then calls SetIcon and Flop to reveal it. Flop sets one of two Animator
 * bools depending on whether this was the chosen card, hides the button and can arm a timer. Tick
 * is called each frame, and once that timer is reached it lights the quality glow that matches the
 * bonus. Destroy removes a callback that Init added.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFlopCard : MonoBehaviour
    {
        public Collider btnFlop;
        public GameObject[] goQualityEffect;

        public string selectFlopAnim = "turn01";
        public string noneSelectFlopAnim = "turn02";

        /// <summary>
        /// Counts up in Tick toward the delay that Flop sets; reaching that delay triggers
        /// SetQualityEffect.
        /// </summary>
        Counter timer = new Counter(0);
        public Animator animCard;
        public UIUnifiedIcon awardIcon;

        Action<GUIFlopCard> OnFlop;
        public int ID { get; set; }
        public ConfBonus Bonus { get; set; }
        public void Init(int id, Action<GUIFlopCard> onFlop)
        {
            ID = id;
            OnFlop += onFlop;
            btnFlop.SetActiveEx(true);
            btnFlop.OnClick(OnFlopCard);
        }

        public void Tick(float deltaTime)
        {
            if (timer.IsNotExceed())
            {
                if (timer.Increase(deltaTime))
                {
                    SetQualityEffect();
                }
            }
        }

        public void Destroy(Action<GUIFlopCard> onFlop)
        {
            OnFlop -= onFlop;
        }

        public void SetIcon(ConfBonus bonus)
        {
            Bonus = bonus;
            awardIcon.ShowEx(bonus);
        }

        /// <summary>
        /// The two bools are always set to opposite values, so only one flip animation is
        /// requested. scale multiplies the current localScale, so repeated calls compound: scale
        /// 0.8 applied twice leaves 0.64.
        /// </summary>
        public void Flop(bool isSelected, bool autoShowQualityEffect, float scale = 1)
        {
            if (isSelected)
            {
                animCard.SetBool(selectFlopAnim, true);
                animCard.SetBool(noneSelectFlopAnim, false);
            }
            else
            {
                animCard.SetBool(selectFlopAnim, false);
                animCard.SetBool(noneSelectFlopAnim, true);
            }

            // 固定随机奖励缩放比例
            gameObject.transform.localScale = gameObject.transform.localScale * scale;

            if (autoShowQualityEffect)
            {
                // The quality glow appears only after flopCardOpenOtherEscape seconds have been
                // counted in Tick.
                timer.Redefine(Config.fight.ui.flopCardOpenOtherEscape);
            }
            btnFlop.SetActiveEx(false);
        }
        /// <summary>
        /// Items use their config quality and heroes their initial quality; every other goods type
        /// is treated as quality 5.
        /// </summary>
        public void SetQualityEffect()
        {
            if (Bonus.bonus_type == EGoodsType.GOODS_ITEM)
            {
                var item = Config.Get<ConfItem>(Bonus.bonus_id);
                SetQualityEffect(item.quality);
            }
            else if (Bonus.bonus_type == EGoodsType.GOODS_HERO)
            {
                var hero = Config.Get<ConfHero>(Bonus.bonus_id);
                SetQualityEffect(hero.InitQuality);
            }
            else
            {
                SetQualityEffect(5);
            }
        }

        /// <summary>
        /// Clears all glows first. Qualities below 2 show none, and quality q lights
        /// goQualityEffect[q - 2], so quality 5 lights index 3.
        /// </summary>
        private void SetQualityEffect(int quality)
        {
            for (int i = 0; i < goQualityEffect.Length; ++i)
            {
                goQualityEffect[i].SetActiveEx(false);
            }

            if (quality < 2)
                return;

            goQualityEffect[quality - 2].SetActiveEx(true);
        }

        void OnFlopCard()
        {
            if (OnFlop != null)
            {
                OnFlop(this);
            }
        }
    }
}
