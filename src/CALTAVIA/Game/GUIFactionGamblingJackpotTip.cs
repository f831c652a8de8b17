/*
 * Shows one animated jackpot notice. SetData restarts the position and alpha tweens and fills the
 * labels from a packet history entry. When the position tween ends, the owner's callback receives
 * this GameObject so the owner can recycle it.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingJackpotTip : MonoBehaviour
    {
        #region UI
        public UIUnifiedIcon iconJackpot;

        public UILabel labelJackpotInfo;

        public UILabel labelJackpotCash;

        public UILabel labelGetCash;
        #endregion

        #region Locale

        private const string LocaleJackpotInfo = "ui.faction.gambling.text.jackpot.info";

        private const string LocaleJackpotCash = "ui.faction.gambling.text.jackpot.cash";

        private const string LocaleGetCash = "ui.faction.gambling.text.get.cash";
        #endregion

        /// <summary>
        /// Set by the owning panel before SetData; only the position tween's finish calls it.
        /// </summary>
        private Action<GameObject> finished;
        public void SetTweenFinishedEvent(Action<GameObject> action)
        {
            this.finished = action;
        }

        public void SetData(DataFactionGamblingPacketHistory history)
        {
            ResetTween();

            // The bonus config is found by the history's packet ID together with its sector ID.
            ConfFactionGamblingBonus cf = Bean<FactionGamblingMan>.Instance.GetGamblingBonusBySectorID(history.packetID, history.sectorID);

            iconJackpot.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Percentage;
            // The icon count is shown as a percentage of the bonus's awardPercent.
            iconJackpot.Show(cf).SetCount(cf.awardPercent, UIUnifiedIcon.Kth._1);

            labelJackpotInfo.text = string.Format(Locale.L(LocaleJackpotInfo), cf.awardPercent);
            // The jackpot total is the cash gained plus the cash still left in the packet.
            // Example: cashGet 300 and cashRemained 700 show 1000.
            labelJackpotCash.text = string.Format(Locale.L(LocaleJackpotCash), history.cashGet + history.cashRemained);
            labelGetCash.text = string.Format(Locale.L(LocaleGetCash), history.cashGet);
        }

        /// <summary>
        /// Both tweens are reset to their start before playing forward, so a pooled object that is
        /// reused replays from the beginning. TweenPosition and TweenAlpha must both be on this
        /// GameObject.
        /// </summary>
        private void ResetTween()
        {
            TweenPosition tweenPosition = GetComponent<TweenPosition>();
            tweenPosition.ResetToBeginning();
            tweenPosition.SetOnFinished(new EventDelegate.Callback(OnTweenFinished));
            tweenPosition.PlayForward();

            TweenAlpha tweenAlpha = GetComponent<TweenAlpha>();
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }

        private void OnTweenFinished()
        {
            finished(this.gameObject);
        }
    }
}
