/*
 * Draws one row of the module-unlock reward list from a GUIModuleUnlockRewardListDatum.
 * OnItemDataUpdated copies the inner data's icon, texts and states onto the serialized widgets.
 * When the datum or its inner data is missing, Clear resets the row to an empty locked look.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIModuleUnlockRewardListItem : UIListItem
    {
        /// <summary>
        /// Accepts a datum only when the base check also passes and it is of the reward datum type.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return base.IsRightItemForData(d) && d is GUIModuleUnlockRewardListDatum;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            var data = d as GUIModuleUnlockRewardListDatum;
            if(data == null || data.InternalData == null)
            {
                //default as locked
                Clear();
            }
            else
            {
                spriteIcon.SetSpriteEx(data.InternalData.Icon);
                labelName.SetTextEx(data.InternalData.Name);
                labelCondition.SetTextEx(data.InternalData.FullConditionText);

                goSelection.SetActiveEx(data.Selected);
                goAcquired.SetActiveEx(data.InternalData.Acquired);
                goLock.SetActiveEx(data.InternalData.Locked);
                goIndicator.SetActiveEx(data.InternalData.Available);

                // The condition label needs two things. First, the item's ordinal must be below
                // ConditionViewableBy. Second, with hide_condition_if_available set, the item must
                // still be locked; otherwise it must not yet be acquired. For example, an
                // available but unacquired item hides its condition when the flag is true and
                // shows it when the flag is false.
                var constViewableBy = GUIModuleUnlockRewardListDatum.ConditionViewableBy;
                var isBlurredByLevel = data.InternalData.Ordinal < constViewableBy;
                var isLocked = data.InternalData.Locked;

                var conditionVisible = Config.moduleunlockrewardconst.hide_condition_if_available ? isLocked : !data.InternalData.Acquired;
                conditionVisible &= isBlurredByLevel;
                labelCondition.SetActiveEx(conditionVisible);

                // Both sprites turn grey only while locked; Clear sets grayScale back to false so
                // a reused row does not stay grey.
                if(spriteIcon != null)
                {
                    spriteIcon.grayScale = isLocked;
                }

                if(spriteBackground != null)
                {
                    spriteBackground.grayScale = isLocked;
                }

            }

        }

        /// <summary>
        /// Blanks the icon and texts and turns off every marker except the lock.
        /// </summary>
        private void Clear()
        {
            if(spriteIcon != null)
            {
                spriteIcon.spriteName = string.Empty;
                spriteIcon.grayScale = false;
            }

            if(spriteBackground != null)
            {
                spriteBackground.grayScale = false;
            }

            labelName.SetTextEx(string.Empty);
            labelCondition.SetTextEx(string.Empty);

            goSelection.SetActiveEx(false);
            goAcquired.SetActiveEx(false);
            goLock.SetActiveEx(true);
            goIndicator.SetActiveEx(false);
        }

        [SerializeField]
        UISprite spriteIcon;

        [SerializeField]
        UILabel labelName;

        [SerializeField]
        UILabel labelCondition;

        [SerializeField]
        GameObject goSelection;

        [SerializeField]
        GameObject goAcquired;

        [SerializeField]
        GameObject goLock;

        [SerializeField]
        GameObject goIndicator;

        [SerializeField]
        UISprite spriteBackground;

        GUIModuleUnlockRewardListDatum datum;
    }
}
