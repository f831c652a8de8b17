/*
 * One consumable item in the captain level-up list, showing its name, experience bonus and
 * remaining count. Pressing the item registers a long press with LongPressTool, capped by
 * MaxPressCount, and OnLongPress asks the owning GUICaptainInfo to use the item through
 * TryCaptainLevelUp; releasing unregisters it. When none are left, a click opens the item's info
 * instead, but the showShop flag swallows the one click that follows a long press.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainLevelUpItem : GUIView
    {
        private GUICaptainInfo ui;
        private ConfItemCaptain item;

        public UIUnifiedIcon icon;
        public UILabel nameLabel;
        public UILabel expLabel;
        public UILabel numLabel;
        private bool showShop = true;
        private int leftCount;
        private DataCaptain captain;

        /// <summary>
        /// Returns the count stored by the last DataUpdate; it is not reread from the bag here.
        /// </summary>
        public int OwedCount()
        {
            return leftCount;
        }

        /// <summary>
        /// Replaces all of this row's state and redraws it; infoUi must be set, or a later long
        /// press has no view to call.
        /// </summary>
        public void DataUpdate(ConfItemCaptain conf, int count, GUICaptainInfo infoUi, DataCaptain dCaptain)
        {
            item = null;
            ui = infoUi;
            item = conf;
            leftCount = count;
            captain = dCaptain;
            RefreshContent();
        }

        void OnEnable()
        {
            CALTAVIA.Unity.UIEventUtils.ResetOnPress(gameObject);
            CALTAVIA.Unity.UIEventUtils.OnPress(gameObject, OnPressItem);
            CALTAVIA.Unity.UIEventUtils.OnRelease(gameObject, OnReleaseItem);
        }

        void OnDisable()
        {

        }




        /// <summary>
        /// Turns long-press execution back on, but only while an item is bound and stock remains.
        /// </summary>
        public void PushLongPressEvent()
        {
            if (item != null && leftCount > 0)
            {
                LongPressTool.EnableExecute(gameObject, true);
            }
        }
        void OnPressItem()
        {
            if (item != null && leftCount > 0)
            {
                LongPressTool.Register(gameObject, OnLongPress, MaxPressCount());
            }
        }

        /// <summary>
        /// Repeats are capped at the smaller of the held count and the items needed to reach the
        /// next grade, e.g. 20 held and 6 needed gives 6.
        /// </summary>
        int MaxPressCount()
        {
            return FFMathf.Min(leftCount, CaptainTool.CountOfItemsForLevelUpToNextGrade(captain, item));
        }

        public void OnReleaseItem()
        {
            LongPressTool.Unregister(gameObject);
        }


        //刷新显示的数据信息
        public void RefreshContent()
        {
            if (item != null)
            {
                nameLabel.SetTextEx(item.NameWithColor);
                expLabel.SetTextEx("+" + item.exp);
                if (icon != null) icon.Show(item);

                // Zero stock leaves the count label blank instead of showing 0.
                if (leftCount > 0)
                    numLabel.SetTextEx(leftCount);
                else
                    numLabel.SetTextEx("");
                RefreshIconStatus();
            }
        }

        public void OnLongPress()
        {
            // Cleared first so that OnClick ignores the click that ends this long press.
            showShop = false;
            if (item != null && leftCount > 0)
            {
                // The row itself and its world position are passed so the owning view can act on
                // this specific item.
                ui.TryCaptainLevelUp(this, item, this.transform.position);
            }
            else
            {
                if (!showShop) {
                    return;
                }
                OnReleaseItem();
                if (item != null)
                {
                    ItemTool.OpenItemInfoOnly(item);
                }
            }
        }

        public void OnClick()
        {
            if (item != null && leftCount > 0)
            {
            }
            else
            {
                // A preceding long press cleared showShop; this consumes that click and rearms the
                // flag for the next one.
                if (!showShop)
                {
                    showShop = true;
                    return;
                }
                OnReleaseItem();
                if (item != null)
                {
                    ItemTool.OpenItemInfoOnly(item);
                }
            }
        }

        private void RefreshIconStatus()
        {
            if (icon != null && item != null)
            {
                // The icon is dimmed when none are held.
                icon.SetDarkenEx(leftCount == 0);
            }
        }

    }
}
