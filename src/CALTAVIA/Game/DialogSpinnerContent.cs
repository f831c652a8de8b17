/*
 * Spinner dialog content that gives its control a value range and a fixed step, and passes limit
 * notifications on to subscribers. The current value is read from the bound control, and the
 * hit-top and hit-bottom methods forward the sender and args to the matching events.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class DialogSpinnerContent : DialogContent<GUIDialogSpinner>, ISpinnerContent
    {
        private const int DefaultLot = 10;

        private RangedValue<int> range;

        public event EventHandler RangeHitsTop;

        public event EventHandler RangeHitsBottom;

        public int Value
        {
            // Before a control is bound, the value reads as 0 whatever the range holds.
            get { return Control == null ? 0 : Control.Value; }
        }

        public RangedValue<int> Range
        {
            get { return range; }
        }

        public int Lot
        {
            get { return DefaultLot; }
        }

        public void OnHitsTop(object sender, System.EventArgs e)
        {
            if (RangeHitsTop != null)
            {
                RangeHitsTop(sender, e);
            }
        }

        public void OnHitsBottom(object sender, System.EventArgs e)
        {
            if (RangeHitsBottom != null)
            {
                RangeHitsBottom(sender, e);
            }
        }

        public DialogSpinnerContent(RangedValue<int> range)
        {
            this.range = range;
        }
    }
}
