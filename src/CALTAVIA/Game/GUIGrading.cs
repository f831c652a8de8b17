namespace CALTAVIA.Game
{
    /// <summary>
    /// What the grading screens show per worn item: which troop and slot it sits in, its score,
    /// and the viewer that draws one such entry.
    /// </summary>
    public static class GUIGrading
    {
        public class WearableItem
        {
            /// <summary>属于哪套装备。</summary>
            public int TroopIndex;
            /// <summary>索引。</summary>
            public int SlotIndex;
            public int Score;
        }

        /// <summary>
        /// An entry with the item worn in the slot; Item is null for an empty slot.
        /// </summary>
        public class WearableItem<T> : WearableItem where T : DataItem
        {
            public T Item;
        }

        public interface IWearableViewer<T, TW>
            where T : DataItem
            where TW : WearableItem<T>
        {
            void ViewItem(TW gradingItem);
            void Clear();
        }
    }
}
