/*
 * Plunder record window plus its list item; each record is a preformatted string. On every show it
 * copies the current record date into local settings and saves them. It then binds the record list
 * and clears the new-record flag, so the list is drawn before the flag is cleared. The item class
 * accepts only string data and writes it into its label.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;



namespace CALTAVIA.Game
{
    public class GUITreasurePlunderRecord : GUIWindow
    {
        public Collider closeCollider;
        public UIList records;

        protected override void OnInit()
        {
            base.OnInit();

            closeCollider.OnClick(() => { Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasurePlunderRecord, null); });
        }

        protected override void OnShow()
        {
            base.OnShow();

            // The date is saved only when the settings manager and its local data both exist; the
            // list is shown either way.
            if (Bean<SettingsMan>.Instance != null && Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.treasurePlunderRecordDate = Singleton<DataRun>.Instance.plunders.recordDate;
                Bean<SettingsMan>.Instance.SaveLocal();
            }

            records.SetData(new ListProvider(Singleton<DataRun>.Instance.plunders.plunderedRecords));
            // Opening the window counts as having seen the records, so the new-record flag is
            // cleared here.
            Singleton<DataRun>.Instance.plunders.HasNewRecord = false;
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
        }

    }

    public class GUITreasurePlunderRecordItem : UIListItem
    {
        public UILabel recordLabel;


        /// <summary>
        /// Lets the list use this item type only for string entries.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return d is string;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            // A non-string value turns into null here.
            var data = d as string;
            recordLabel.SetTextEx(data);
        }

    }

}
