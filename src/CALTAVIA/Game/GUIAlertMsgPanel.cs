/*
 * Shows alert messages newest first in a UI list. OnShow marks every alert read, fills the list
 * with reroll true and subscribes to change events. Each change refills the list with reroll
 * false. OnHide unsubscribes.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA.Game
{
    public class GUIAlertMsgPanel : GUIView
    {
        private ListProvider provider = new ListProvider();
        public UIList alertMsgs;

        public void OnShow()
        {
            Bean<AlertMsgMan>.Instance.CommitAllAlertRead();
            RefreshAllAlert(true);
            Bean<AlertMsgMan>.Instance.OnAlertMsgChanged += OnAlertChanged;
        }

        public void OnHide()
        {
            Bean<AlertMsgMan>.Instance.OnAlertMsgChanged -= OnAlertChanged;
        }
        public void RefreshAllAlert(bool reroll)
        {
            if (Bean<AlertMsgMan>.Instance.AlertMessages.alertMsgList != null)
            {
                // The copy is sorted in a pooled temporary list so the manager's own list keeps
                // its order. ToList gives the provider its own list, because the temporary one is
                // disposed at the end of the using block.
                using (TempList<DataAlertItem> list = TempList<DataAlertItem>.Alloc())
                {
                    list.AddRange(Bean<AlertMsgMan>.Instance.AlertMessages.alertMsgList);
                    list.Sort(Sort);
                    provider.Set(list.ToList(), null);
                    alertMsgs.SetData(provider, reroll);
                }
            }
        }

        private void OnAlertChanged()
        {
            RefreshAllAlert(false);
        }

        /// <summary>
        /// Orders by descending sendTime: an alert with sendTime 200 sorts before one with 100.
        /// </summary>
        static int Sort(DataAlertItem left, DataAlertItem right)
        {
            return right.sendTime.CompareTo(left.sendTime);
        }
    }
}
