/*
 * Floating text popup used by the refine panel's pool: it sets the label text and restarts the
 * position and alpha tweens of the same object.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEquipmentRefineAttrIndicator : GUIView
    {
        //飘字
        public UILabel content;

        public void SetContent(string _content)
        {
            content.SetTextEx(_content);
        }

        /// <summary>
        /// Both tweens must be on this object; they are rewound and played forward together so a
        /// reused popup starts again from its first frame.
        /// </summary>
        public void ReSetTween()
        {
            TweenPosition tweenPosition = this.GetComponent<TweenPosition>();
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();

            TweenAlpha tweenAlpha = this.GetComponent<TweenAlpha>();
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }
    }
}
