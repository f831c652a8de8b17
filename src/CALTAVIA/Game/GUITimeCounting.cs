/*
 * Shows a fight clock from a total number of seconds and pulses it as time runs low. Init records
 * the seconds label's normal colors and scale and puts the warning timer in its exceeded state.
 * Tick rewrites the text and colors only when the second count changes, and scales the seconds
 * label while the warning timer runs. Init must come before Tick, because the stored colors and
 * scale start unset.
 */
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
	public class GUITimeCounting : MonoBehaviour
	{
		public UILabel lbMinutes = null;
		public UILabel lbSplit = null;
		public UILabel lbSeconds = null;

		private int lastTotalSeconds;

		private Counter warningTimer = new Counter(Mathf.Infinity);

		private Color normalColorUp;
		private Color normalColorDown;
		private Vector3 normalScale;

		#region MonoBehaviour
		public void Init()
		{
			lastTotalSeconds = -1;
			if (lbSeconds is UIGradientLabel)
			{
				UIGradientLabel gradientLabel = lbSeconds as UIGradientLabel;
				normalColorUp = gradientLabel.colorUpLeft;
				normalColorDown = gradientLabel.colorDownLeft;
			}
			else
			{
				normalColorUp = lbSeconds.color;
				normalColorDown = lbSeconds.color;
			}
            normalScale = lbSeconds.transform.localScale;
			warningTimer.Redefine(Config.fight.ui.fightCountingAnimTime);
			warningTimer.Exceed();         
		}

		public void Tick(int totalSeconds)
		{
			// 检查是否改变
			if (lastTotalSeconds != totalSeconds)
			{
				// Here seconds first holds whole minutes and hour whole hours: 3725 gives 62 and
				// 5, then 1 hour and 2 minutes, so outside PVP the labels read "01:02", ":" and
				// "05".
				int seconds = totalSeconds / 60;
				int dueSec = totalSeconds - seconds * 60;

				int hour = seconds / 60;
				seconds -= hour * 60;

                if (!StageManager.Instance.IsPVP())
                {
                    lbMinutes.SetTextEx(string.Format("{0:D2}:{1:D2}", hour, seconds));
                }
                else
                {
                    // In PVP only the minutes within the hour are printed.
                    lbMinutes.SetTextEx(string.Format("{0:D2}", seconds));
                }
                lbSplit.SetTextEx(":");
				lbSeconds.SetTextEx(string.Format("{0:D2}", dueSec));

                if (totalSeconds < Config.fight.ui.fightCountingWarningAnimValue)
				{				
					// Every changed second under the threshold restarts the pulse, so it repeats
					// each second.
					warningTimer.Reset();
				}

				bool isWarning = totalSeconds < Config.fight.ui.fightCountingWarningColorValue;
				if (lbSeconds is UIGradientLabel)
				{
					UIGradientLabel gradientLabel = lbSeconds as UIGradientLabel;
					gradientLabel.colorDownLeft = isWarning ? Config.fight.ui.fightCountingWarningColorDown : normalColorDown;
					gradientLabel.colorDownRight = isWarning ? Config.fight.ui.fightCountingWarningColorDown : normalColorDown;
					gradientLabel.colorUpLeft = isWarning ? Config.fight.ui.fightCountingWarningColorUp : normalColorUp;
					gradientLabel.colorUpRight = isWarning ? Config.fight.ui.fightCountingWarningColorUp : normalColorUp;
				}
				else 
				{
                    lbSeconds.color = isWarning ? Config.fight.ui.fightCountingWarningColorDown : normalColorDown;
                }

				this.lastTotalSeconds = totalSeconds;
			}

            if (this.warningTimer.IsNotExceed())
            {
                this.warningTimer.Increase(Time.deltaTime);
                // RemainNormalized weights the extra scale: at 1 the label is normalScale times
                // fightCountingAnimScale, and at 0 it is plain normalScale.
                lbSeconds.transform.localScale = this.normalScale * (1 + (Config.fight.ui.fightCountingAnimScale - 1f) * this.warningTimer.RemainNormalized);
            }
            else
            {
                lbSeconds.transform.localScale = this.normalScale;
            }
        }
		#endregion
	}
}
