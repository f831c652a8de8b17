/*
 * Shows a row of reward icons that slides and fades in. SetDate restarts the tweens, chooses a
 * layout status from the number of bonuses and fills one icon per bonus. It shows a count label
 * only for goods types that have a quantity. When the position tween ends, the game object is
 * passed to the callback set through SetTweenFinishedEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIGetItem : MonoBehaviour
    {
        public GameObject gotItemStatus;
        public UIUnifiedIcon[] icons;
        public UILabel[] counts;

        /// <summary>
        /// Given this component's game object when the position tween finishes; when it is null,
        /// nothing is called.
        /// </summary>
        Action<GameObject> finished = null;
        public void SetTweenFinishedEvent(Action<GameObject> action)
        {
            finished = action;
        }

        void OnTweenFinished()
        {
            if(finished != null) finished(this.gameObject);
        }

        public void SetDate(List<ConfBonus> bonusDatas)
        {
            // The tweens restart before the null check, so even a null list replays the animation.
            ReSetTween();
            if (bonusDatas == null)
                return;
            var length = bonusDatas.Count;

            if (gotItemStatus != null)
                UIStatus.SetStatus(gotItemStatus, Math.Min(length - 1, 4));

            var index = 0;
            while (index < length)
            {
                var data = bonusDatas[index];
                if (data != null)
                {
                    icons[index].ShowEx(data);

                    // Heroes and titles never show a count, and equipment items have theirs hidden
                    // below.
                    var showCount = data.bonus_type != EGoodsType.GOODS_HERO
                                    && data.bonus_type != EGoodsType.GOODS_TITLE;
                        
                    if (data.bonus_type == EGoodsType.GOODS_ITEM)
                    {
                        var item = Config.Get<ConfItem>(bonusDatas[index].bonus_id);
                        // An item counts as equipment when its config is a ConfItemEquipment; an
                        // item with no config keeps its count visible.
                        var isEquipment = item != null && item is ConfItemEquipment;
                        showCount = showCount && !isEquipment;
                    }

                    counts[index].SetActiveEx(showCount);
                }
                ++index;
            }
        }

        /// <summary>
        /// Expects a TweenPosition and a TweenAlpha on this object. Both are reset to their start
        /// and played forward, and only the position tween reports its end.
        /// </summary>
        void ReSetTween()
        {
            var tween = this.GetComponent<TweenPosition>();
            tween.SetOnFinished(OnTweenFinished);
            tween.ResetToBeginning();
            tween.PlayForward();

            var alpha = this.GetComponent<TweenAlpha>();
            alpha.ResetToBeginning();
            alpha.PlayForward();
        }
    }
}
