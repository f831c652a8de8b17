/*
 * Row data for a leveled list view with folding, selection and disabled state, as the four layout
 * interfaces require. The payload itself travels untyped in data.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class GalleryListTypeData : IUILayoutViewDataWithLevel,
        IUILayoutViewDataFoldable,
        IUILayoutViewDataSelectable,
        IUILayoutViewDataDisable
    {
        public int Level { get; set; }
        public bool Folding { get; set; }
        public bool DisableFoldOrUnFold { get; set; }
        public bool DisableManualFold { get; set; }
        public int FoldedByUpperLevel { get; set; }
        public bool Selected { get; set; }
        public bool Selectable { get; set; }
        public bool Disabled { get; set; }

        public object data;
    }
}
