/*
 * Runs the faction administration window: the applicant list, the recruit conditions text, and a
 * recruit broadcast button with a cooldown. Button handlers are wired once in OnInit. Data events
 * are subscribed on show and removed on hide. On show it asks the faction manager for data, and
 * the labels and list are only filled when its update events arrive. A broadcast keeps its text so
 * the sent event can post the same message to world chat. Afterwards the button stays hidden and a
 * countdown runs until the cooldown ends.
 */
using System.Text;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionAdministration : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFactionAdministration) { }
        }

        [SerializeField]internal Collider buttonClose;

        [SerializeField]internal UILabel labelRestriction;
        [SerializeField]internal Collider buttonRestriction;
        [SerializeField]internal Collider buttonBroadcast;
        [SerializeField]internal GUICountdownLabel labelCooldown;

        [SerializeField]internal UIList applicantList;

        private ListProvider applicantListDataProvider;
        private string recruitText;

        protected override void OnInit()
        {
            RegisterInternalEvents();
            applicantListDataProvider = new ListProvider();
        }

        protected override void OnShow()
        {
            RegisterExternalEvents();

            // Rebinds the list so it shows the current provider contents as soon as the window
            // opens.
            applicantList.SetData(applicantListDataProvider, true);

            // The restriction label and broadcast button stay hidden until the first recruit or
            // conditions update sets their real state.
            labelRestriction.SetActiveEx(false);
            buttonBroadcast.SetActiveEx(false);
            FetchData();
        }

        protected override void OnHide()
        {
            UnregisterExternalEvents();
        }

        private void RegisterInternalEvents()
        {
            buttonClose.OnClick(OnClickButtonClose);
            buttonRestriction.OnClick(OnClickButtonRestriction);
            buttonBroadcast.OnClick(OnClickButtonBroadcast);
            labelCooldown.TimeDue += OnLabelCooldownTimeDue;
        }

        private void RegisterExternalEvents()
        {
            Bean<LocalUserFactionMan>.Instance.UpdatedApplicants += OnApplicantListDataUpdate;
            Bean<LocalUserFactionMan>.Instance.UpdatedRecruit += OnUpdateRecruit;
            Bean<LocalUserFactionMan>.Instance.UpdatedRecruitConditions += OnUpdateRecruitConditions;
            Bean<LocalUserFactionMan>.Instance.SentRecruit += OnSentRecruit;
        }

        private void UnregisterExternalEvents()
        {
            Bean<LocalUserFactionMan>.Instance.UpdatedApplicants -= OnApplicantListDataUpdate;
            Bean<LocalUserFactionMan>.Instance.UpdatedRecruit -= OnUpdateRecruit;
            Bean<LocalUserFactionMan>.Instance.UpdatedRecruitConditions -= OnUpdateRecruitConditions;
            Bean<LocalUserFactionMan>.Instance.SentRecruit -= OnSentRecruit;
        }

        private void OnApplicantListDataUpdate(object sender, FactionApplicantsEventArgs e)
        {
            if (e == null) return;
            // The provider is refilled, then rebound, so the list redraws with the new applicants.
            applicantListDataProvider.Set(e.Applicants);
            applicantList.SetData(applicantListDataProvider);
        }

        private void OnUpdateRecruit()
        {
            UpdateLabelRestriction();
            UpdateRecruitState();
        }

        private void OnSentRecruit()
        {
            UpdateRecruitState();
            // Posts the text saved by OnClickButtonBroadcast, so world chat shows exactly the
            // message that was sent.
            Bean<ChatMan>.Instance.AddPublicChatData(BaseChatItemData.Create(ChatChannel.WORLD, recruitText, BaseChatItemData.ChatContentType.Common0, null));
        }

        private void OnUpdateRecruitConditions()
        {
            UpdateLabelRestriction();
        }

        private void OnClickButtonClose()
        {
            Finish();
        }

        private void OnClickButtonRestriction()
        {
            // The permission is checked on the client before the conditions window opens. Without
            // it, an error is shown instead.
            if (!Bean<LocalUserFactionMan>.Instance.CanSetRecruitConditions)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Recruit.NoAuthToSetConditions);
            }
            else Bean<UIMan>.Instance.NavigateShow(new GUIFactionRecruitingRestrictions.Cmd());
        }

        private void OnClickButtonBroadcast()
        {
            if (!Bean<LocalUserFactionMan>.Instance.CanAdvertise)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Recruit.NoAuthToAdvertise);
                return;
            }

            DataFaction fdata = Bean<LocalUserFactionMan>.Instance.MyFaction;

            string faction;
            // The faction alias is turned into a chat hyperlink parameter, which fills the first
            // placeholder of the broadcast format. The faction name fills the second.
            using (TempList<object> @params = TempList<object>.Alloc())
            {
                @params.Add(fdata.Alias);
                faction = VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.FactionRecruitPublic, @params);
            }
            StringBuilder builder = ObjectPool<StringBuilder>.Alloc();
            // A pooled builder may hold text from earlier use, so it is cleared before formatting.
            builder.Length = 0;
            builder.AppendFormat(FactionStrings.Recruit.Broadcast,faction,fdata.Name);
            recruitText = builder.ToString();
            ObjectPool<StringBuilder>.Dealloc(builder);

            Bean<LocalUserFactionMan>.Instance.BroadcastRecruit(recruitText);
        }

        /// <summary>
        /// When the countdown ends, the state is recomputed, and the broadcast button comes back.
        /// </summary>
        private void OnLabelCooldownTimeDue(object sender, System.EventArgs e)
        {
            UpdateRecruitState();
        }

        private void FetchData()
        {
            Bean<LocalUserFactionMan>.Instance.FetchAdministrativeData();
        }

        private void UpdateLabelRestriction()
        {
            FactionRecruitConditions conditions = Bean<LocalUserFactionMan>.Instance.MyFaction.RecruitConditions;
            labelRestriction.SetActiveEx(true);
            labelRestriction.SetTextEx(FactionUITool.LiteralizeRecruitConditions(FactionUITool.ConditionsLiteralizationSituation.Administration,conditions));
        }

        private void UpdateRecruitState()
        {
            DataFaction fdata = Bean<LocalUserFactionMan>.Instance.MyFaction;

            long lastAdvertisedAt = fdata.LastAdvertisedAt;
            // The cooldown ends at the last advertisement time plus the fixed cooldown. For
            // example, last advertised at 1000 with a cooldown of 600 and now at 1300 gives
            // recoversAt 1600. The button stays hidden and the countdown shows 300.
            long recoversAt = lastAdvertisedAt+DataFaction.AdvertisementCooldown;
            long now = Bean<TimeMan>.Instance.Now;

            UpdateButtonRecruit(now,recoversAt);
            UpdateLabelCooldown(now,recoversAt);
        }

        private void UpdateButtonRecruit(long now,long recoversAt)
        {
            // The button is visible exactly when the countdown is not running, so one of the two
            // always shows.
            buttonBroadcast.SetActiveEx(now>=recoversAt);
        }

        private void UpdateLabelCooldown(long now,long recoversAt)
        {
            bool on = now<recoversAt;
            labelCooldown.On = on;
            if (on) labelCooldown.Begin(recoversAt-now);
            else labelCooldown.End();
        }
    }
}
