/*
 * Shows an area's description tip in one of two layouts: a single label, or a group of two labels.
 * Each layout has one variant for the awakened state and one for the not-awakened state. Callers
 * pick the layout with SetStatus first, because SetTexts and UpdateState touch only the current
 * layout's labels and touch none of them while the status is None. UpdateState then toggles the
 * awaken sprite and shows just one variant, and IsDescUIActive reports visibility through that
 * sprite.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System;

namespace CALTAVIA.Game
{
    public class GUIAreaDescPack : GUIView
    {
        // Properties
        public enum TipStatus
        {
            None = 0,
            OneLine = 1,
            TwoLines = 2
        }

        /// <summary>
        /// Serializable so both labels can be assigned in the Unity inspector; the two labels are
        /// always filled together and shown or hidden together.
        /// </summary>
        [Serializable]
        public class DoubleUILable
        {
            public UILabel label1;
            public UILabel label2;

            public void Init(string text1, string text2)
            {
                label1.SetTextEx(text1);
                label2.SetTextEx(text2);
            }

            public void SetActive(bool isActive)
            {
                label1.SetActiveEx(isActive);
                label2.SetActiveEx(isActive);
            }
        }

        public UILabel OneLineAwakenDesc;
        public UILabel OneLineNotAwakenDesc;
        public DoubleUILable TwoLineAwakenAwakenDesc;
        public DoubleUILable TwoLineAwakenNotAwakenDesc;
        public UISprite awakenSprite;
        /// <summary>
        /// Starts as None, so until SetStatus is called, SetTexts and UpdateState leave every label
        /// untouched, though UpdateState still toggles the sprite.
        /// </summary>
        private TipStatus status = TipStatus.None;

        private const string troopAttrDesc = "heroawakenarea_attr_desc_troop";

        /// <summary>
        /// Hides only the other layout's labels; the chosen layout's labels keep their current
        /// visibility until UpdateState picks a variant.
        /// </summary>
        public void SetStatus(TipStatus status)
        {
            this.status = status;
            if(status == TipStatus.OneLine)
            {
                TwoLineAwakenNotAwakenDesc.SetActive(false);
                TwoLineAwakenAwakenDesc.SetActive(false);
            }
            else if(status == TipStatus.TwoLines)
            {
                OneLineAwakenDesc.SetActiveEx(false);
                OneLineNotAwakenDesc.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Both variants receive the same text, so the awakened and not-awakened labels differ only
        /// in which one UpdateState shows. With isTroopAttr each text is passed as the argument of
        /// the troop attribute locale key. In the OneLine layout text2 is ignored.
        /// </summary>
        public void SetTexts(string text1, string text2 = null, bool isTroopAttr = false)
        {
            string realText1 = isTroopAttr ? Locale.L(troopAttrDesc, text1) : text1;
            string realText2 = isTroopAttr ? Locale.L(troopAttrDesc, text2) : text2;

            if(status == TipStatus.OneLine)
            {
                OneLineAwakenDesc.SetTextEx(realText1);
                OneLineNotAwakenDesc.SetTextEx(realText1);
            }
            if(status == TipStatus.TwoLines)
            {
                TwoLineAwakenAwakenDesc.Init(realText1, realText2);
                TwoLineAwakenNotAwakenDesc.Init(realText1, realText2);

            }
        }

        public void UpdateState(bool areaAwaken)
        {
            if(areaAwaken)
            {
                awakenSprite.SetActiveEx(true);
                if(status == TipStatus.OneLine)
                {
                    OneLineAwakenDesc.SetActiveEx(true);
                    OneLineNotAwakenDesc.SetActiveEx(false);
                }
                else if(status == TipStatus.TwoLines)
                {
                    TwoLineAwakenAwakenDesc.SetActive(true);
                    TwoLineAwakenNotAwakenDesc.SetActive(false);
                }
            }
            else
            {
                awakenSprite.SetActiveEx(false);
                if(status == TipStatus.OneLine)
                {
                    OneLineAwakenDesc.SetActiveEx(false);
                    OneLineNotAwakenDesc.SetActiveEx(true);
                }
                else if(status == TipStatus.TwoLines)
                {
                    TwoLineAwakenAwakenDesc.SetActive(false);
                    TwoLineAwakenNotAwakenDesc.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Follows the sprite's activeInHierarchy, so it is false after UpdateState(false) and also
        /// whenever any parent object is inactive.
        /// </summary>
        public bool IsDescUIActive()
        {
            return awakenSprite.gameObject.activeInHierarchy;
        }
    }
}
