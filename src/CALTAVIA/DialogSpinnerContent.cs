/*
 * Holds a spinner's int Range and a Lot counter that the hit handlers step up or down, rebuilding
 * Range from the new Lot and the old Min and Max.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    namespace Game
    {
        public class DialogSpinnerContent
            : DialogContent<GUIDialogSpinner>
        {
            public int Value { get; private set; }
            public RangedValue<int> Range { get; private set; }
            public int Lot { get; private set; }
            /// <summary>
            /// Lot is pre-incremented and starts at 0, so the first top hit passes 1 and the first
            /// bottom hit passes -1.
            /// </summary>
            public void OnHitsTop(object sender, EventArgs e)
                { Range = new RangedValue<int>(++Lot, Range.Min, Range.Max); }
            public void OnHitsBottom(object sender, EventArgs e)
                { Range = new RangedValue<int>(--Lot, Range.Min, Range.Max); }

            public DialogSpinnerContent(RangedValue<int> range){ Range = range; }
        }
    }
}
