/*
 * A row of the assist-applicant list that binds one DataHeroTrialRun.AssistData, keeps its uuid,
 * and either commits an accept for it through HeroTrialMan or removes it locally. Both buttons use
 * the stored uuid, so they are only meaningful after OnItemDataUpdated has received an AssistData.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroTrialAssistantAcceptItem : UILayoutViewItem
    {
        public UILabel labName;
        public UILabel labProgress;
        public Collider btnOk;
        public Collider btnCancel;

        public UIUnifiedIcon icon;

        /// <summary>
        /// Stays 0 until item data of type AssistData arrives; data of any other type leaves the
        /// previous uuid in place.
        /// </summary>
        private long uuid;

        protected override void OnStart()
        {
            base.OnStart();

            btnOk.OnClick(OnClickAcceptBtn);
            btnCancel.OnClick(OnClickCancelBtn);
        }


        void OnClickAcceptBtn()
        {
            Bean<HeroTrialMan>.Instance.CommitAssistAccept(uuid);
        }

        void OnClickCancelBtn()
        {
            Bean<HeroTrialMan>.Instance.RemoveAssistApplicantData(uuid);
            // The removal happens first, so the accept window's update command sees the list
            // without this applicant.
            Bean<UIMan>.Instance.UpdateCmd<GUIHeroTrialAssistantAccept.Cmd>(CmdID.CmdHeroTrialAssistantAccept, null);
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            DataHeroTrialRun.AssistData data = d as DataHeroTrialRun.AssistData;
            if (data != null)
            {
                uuid = data.uuid;
                HeroTrialTool.SetHeroProgress(uuid, data.levelId, icon, labName, labProgress);
            }
        }
    }

    

}
