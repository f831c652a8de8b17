/*
 * One emoticon button in the fight chat picker. It displays one string, but when its collider is
 * clicked it hands a different send string to the callback registered with OnClickChat.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightChatItem : MonoBehaviour
    {
        public UIEmoticonLabel lbExpression;
        public Collider btnItem;

        private Action<string> onClick;
        private string label;

        private void Awake()
        {
            lbExpression.overflowMethod = UILabel.Overflow.ResizeFreely;
            lbExpression.InitSymbolList(Bean<CALTAVIA.Unity.EmoticonSymbolMan>.Instance.AnimTeamEmoticonSymbolList);
        }

        public void Show(string lb, string sendlb)
        {
            // Only this string, not the displayed text, reaches the click callback.
            label = sendlb;
            lbExpression.text = lb;
        }

        public void OnClickChat(Action<string> click)
        {
            onClick = click;
            UIEventUtils.OnClick(btnItem, OnBtnClick);
        }

        private void OnBtnClick()
        {
            if (onClick != null)
            {
                onClick(label);
            }
        }
    }
}
