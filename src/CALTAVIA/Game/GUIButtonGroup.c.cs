/*
 * Turns an array of configured buttons into an indexed group. Awake wires each button's collider
 * to report its array index to one callback. SetSelectButtonIndex shows the selected sprite for
 * the chosen index only. The callback is read at click time, so SetButtonClickEvent may be called
 * before or after Awake.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIButtonGroup : GUIView
    {
        #region data
        public ButtonItem[] buttonArray;
        //点击回调方法
        private Action<int> clickCallBack;

        #endregion

        public void SetButtonClickEvent(Action<int> callback)
        {
            clickCallBack = callback;
        }
        //设置选中的Button
        public void SetSelectButtonIndex(int index)
        {
            if (buttonArray == null)
                return;
            // An index outside 0..Length-1, such as -1, leaves every selected sprite hidden, while
            // every base sprite is still shown.
            for(int i = 0; i < buttonArray.Length; ++i)
            {
                var item = buttonArray[i];
                if (index == i)
                {
                    item.selectSprite.SetActiveEx(true);
                    item.baseSprite.SetActiveEx(true);
                }
                else
                {
                    item.selectSprite.SetActiveEx(false);
                    item.baseSprite.SetActiveEx(true);
                }
            }
        }
        #region life cycle

        private void Awake()
        {
            InitUIEvent();
        }
        private void InitUIEvent()
        {
            if (buttonArray == null)
                return;

            for (int i = 0; i < buttonArray.Length; ++i)
            {
                // The copy gives each lambda its own value; capturing the loop variable directly
                // would make every button report buttonArray.Length, for example 3 in a
                // three-button group.
                int index = i;
                var collider = buttonArray[i].collider;
                // A button with no collider gets no handler but keeps its slot, so later buttons
                // still report their array positions.
                if(collider != null)
                    collider.OnClick( ()=> OnClickButton(index));
            }
        }
        private void OnClickButton(int index)
        {
            if (clickCallBack != null) {
                clickCallBack(index);
            }
        }
        #endregion life cycle
    }

    [Serializable]
    public class ButtonItem
    {
        public Collider collider;
        public UISprite baseSprite;
        public GameObject selectSprite;
        public UILabel count;
    }

}
