/*
 * Abstract base for grading slot items. It holds the score and empty state objects, the icon, the
 * score label and a button, and it records which troop and slot the item stands for. Start wires
 * the button to the virtual OnClickButton, which does nothing unless a subclass overrides it. The
 * nested WearableViewer lets subclasses render a grading entry into the item. It supplies Clear,
 * which hides both states, SetPosition, which copies the entry's indexes, and FormatText, which
 * uses a pooled StringBuilder.
 */
using System.Text;
using UnityEngine;
using CALTAVIA.Game;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 装备成长评分子项目。
    /// </summary>
    public abstract class GUIWearableScoreItem : GUIView
    {
        [SerializeField] private GameObject goScore;
        [SerializeField] private GameObject goEmpty;
        [SerializeField] private Collider button;
        [SerializeField] private UIUnifiedIcon itemIcon;
        [SerializeField] private UILabel labelScore;

        protected GameObject GoScore { get { return goScore; } }
        protected GameObject GoEmpty { get { return goEmpty; } }
        protected UIUnifiedIcon ItemIcon { get { return itemIcon; } }
        protected UILabel LabelScore { get { return labelScore; } }

        /// <summary>属于哪套装备。</summary>
        public int TroopIndex { get; set; }
        /// <summary>索引。</summary>
        public int SlotIndex { get; set; }

        protected virtual void Start()
        {
            // A subclass that overrides Start must call this base method, or clicks never reach
            // OnClickButton.
            UIEventUtils.OnClick(button, OnClickButton);
        }

        protected virtual void OnClickButton() { }

        protected int GetHeroLevel()
        {
            // The level is read from the local player's troop data, and 0 stands for an empty
            // troop slot.
            DataHero h = SelfTroopDataProvider.Default.GetTroop(TroopIndex);
            return h == null ? 0 : h.level;
        }

        /// <summary>
        /// 装备子项显示器。
        /// </summary>
        protected abstract class WearableViewer<T, TW, TI> : GUIGrading.IWearableViewer<T, TW>
            where T : DataItem
            where TW : GUIGrading.WearableItem<T>
            where TI : GUIWearableScoreItem
        {
            public abstract void ViewItem(TW gradingItem);

            protected WearableViewer(TI guiItem)
            {
                GuiItem = guiItem;
            }

            protected TI GuiItem { get; private set; }

            public virtual void Clear()
            {
                // Clear hides both the score and empty objects, so neither state is visible.
                GuiItem.GoScore.SetActiveEx(false);
                GuiItem.GoEmpty.SetActiveEx(false);
            }

            protected void SetPosition(GUIGrading.WearableItem gradingItem)
            {
                // A null entry keeps the indexes from the last entry shown.
                if (gradingItem == null)
                    return;

                GuiItem.TroopIndex = gradingItem.TroopIndex;
                GuiItem.SlotIndex = gradingItem.SlotIndex;
            }

            protected string FormatText(string format, int value)
            {
                string text = string.Empty;
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                // A pooled builder may still hold text from an earlier user, so it is emptied
                // first.
                sb.Length = 0;
                sb.AppendFormat(format, value);
                text = sb.ToString();
                // The string is taken before the builder goes back to the pool, where it could be
                // reused.
                ObjectPool<StringBuilder>.Dealloc(sb);
                return text;
            }
        }

        protected static class Strings
        {
            public static string Unlock { get { return Locale.L("ui.wearables_grading.unlock"); } }
            public static string Score { get { return Locale.L("ui.wearables_grading.score"); } }
        }
    }
}
