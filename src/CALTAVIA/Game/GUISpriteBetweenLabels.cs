/*
 * Shows a titled change from an old value to a new one, with an arrow between them and an effect
 * object. Setting the new value also enables the arrow only when that text is non-empty. Integer
 * overloads format the number with ToString and reuse the string setters.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUISpriteBetweenLabels : GUIView
    {
        // GUI variables
        public UILabel title; // title显示的信息
        public UILabel oldVal;
        public UISprite arrow;
        public UILabel newVal;
        public GameObject effect;

        public void SetTitle(string val)
        {
            title.SetTextEx(val);
        }

        public void SetOldVal(int value)
        {
            SetOldVal(value.ToString());
        }

        public void SetOldVal(string val)
        {
            oldVal.SetTextEx(val);
        }

        public void SetNewVal(int value)
        {
            SetNewVal(value.ToString());
        }

        public void SetNewVal(string val)
        {
            newVal.SetTextEx(val);
            // An empty new value disables the arrow, leaving just the old value.
            arrow.SetEnabledEx(!string.IsNullOrEmpty(val));
        }

        public void SetArrowAndNewValueVisible(bool visible)
        {
            arrow.SetActiveEx(visible);
            newVal.SetActiveEx(visible);
        }

        public void SetEffectActive(bool is_active)
        {
            // 先不显示，再显示，就有了播放动画的效果
            effect.SetActiveEx(false);
            // Deactivating first forces a fresh activation even when the effect was already on.
            effect.SetActiveEx(is_active);
        }
    }

}
