/*
 * Sets the countdown slider on every call and hides the label at zero. The label text is rewritten
 * only when the remaining number changes, which _lastRemain tracks.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIFightCountDown : GUIView
    {
        public UILabel  label;
        public UISlider slider;

        private int _lastRemain = -1;

        public void SetCountDown(float percent, int remain)
		{
            slider.SetSliderValueEx(percent);
			label.SetActiveEx(remain != 0);
            if (_lastRemain != remain)
            {
                _lastRemain = remain;
                label.SetTextEx(remain);
            }

        }
    }
}
