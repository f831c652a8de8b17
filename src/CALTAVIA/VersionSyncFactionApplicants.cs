/*
 * Handles the faction-applicants sync unit. It supplies the outgoing request protocol and its
 * network task, and turns each reply into two events. Recruit conditions are raised first, then
 * the converted applicant list, both built from the same reply info.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    using System;

    public class VersionSyncFactionApplicants : VersionSyncUnit<FactionApplicantsGet_Re>
    {
        public event Action<object, FactionApplicantsEventArgs> UpdateApplicants;

        public event Action<object, FactionEventArgs> UpdateRecruitConditions;

        public override int ProtocolType
        {
            get { return 19659; }
        }

        public override string UnitIdentifier
        {
            get { return "FactionApplicants"; }
        }

        public override LANRAREL.IO.Protocol GetSendProtocol()
        {
            return new FactionApplicantsGet();
        }

        public override NetworkTask GetTask()
        {
            return new TaskFactionApplicantsGet();
        }

        /// <summary>
        /// Both events read pr.info, so a reply with null info would throw before either event is
        /// raised.
        /// </summary>
        public override void OnReceiveProtocol(FactionApplicantsGet_Re pr)
        {
            // 获取新条件和审批选项变化
            var factionPatchOption  = DataFaction.PatchOption.Conditions
                                    | DataFaction.PatchOption.NotificationSent
                                    | DataFaction.PatchOption.AdCooldown;
            // The three combined patch flags travel with the converted faction in the event args.
            this.OnUpdateRecruitConditions(new FactionEventArgs
            {
                  Faction       = NetDataUtil.ToDataFaction(pr.info)
                , PatchOption   = factionPatchOption
            });

            // 获取新的申请列表
            this.OnUpdateApplicants(new FactionApplicantsEventArgs
            {
                Applicants = NetDataUtil.ToDataFactionApplicantList(pr.info.applicants)
            });
        }

        protected virtual void OnUpdateApplicants(FactionApplicantsEventArgs e)
        {
            // Raising an event with no subscribers would throw NullReferenceException, so the
            // raise is skipped when no handler is attached.
            if (this.UpdateApplicants != null)
            {
                this.UpdateApplicants(this, e);
            }
        }

        protected virtual void OnUpdateRecruitConditions(FactionEventArgs e)
        {
            if (this.UpdateRecruitConditions != null)
            {
                this.UpdateRecruitConditions(this, e);
            }
        }
    }
}
