/*
 * Shop tab button: tab holds the value passed to ChangeTab on click, SetText writes both labels,
 * and SetHint shows or hides the hint sprite.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIShopTabButton : GUIView
    {
        public int tab;
        public UILabel text1;
        public UILabel text2;
        public UISprite hint;

        public void SetText(string text)
        {
            text1.SetTextEx(text);
            text2.SetTextEx(text);
        }

        public void SetHint(bool isShow)
        {
            hint.SetActiveEx(isShow);
        }
    }
}
