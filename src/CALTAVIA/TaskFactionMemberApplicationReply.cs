/*
 * Approves or rejects one faction applicant. The boolean chosen at construction decides whether
 * FactionMemberAgree or FactionMemberReject is sent for playerId. Both reply handlers pass the
 * updated applicant list to On_Re, which builds the result.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionMemberApplicationReply : NetworkCommitTask
	{
		public class Result
		{
			public TempList<DataFactionApplicant> Applicants { get; set; }
			public DataFactionMember MemberAdmitted { get; set; }
		}

		/// <summary>
		/// Only the DataFactionApplicant constructor sets this field; On_Re converts it into the
		/// admitted member when approving.
		/// </summary>
		private DataFactionApplicant applicant;
		private long playerId;
		private bool approve;

		public TaskFactionMemberApplicationReply(long playerId, bool approve)
		{
			this.playerId = playerId;
			this.approve = approve;
		}

		public TaskFactionMemberApplicationReply(DataFactionApplicant applicant, bool approve)
		{
			// This check runs before applicant.PlayerId is read, so a null argument raises
			// ArgumentNullException instead of a NullReferenceException.
			if (applicant == null)
			{
				throw new ArgumentNullException("applicant");
			}

			this.applicant = applicant;
			this.playerId = applicant.PlayerId;
			this.approve = approve;
		}

		protected override void RemoteTaskBegin()
		{
			Protocol p;

			if (approve)
			{
				p = new FactionMemberAgree { id = playerId };
			}
			else
			{
				p = new FactionMemberReject { id = playerId };
			}

			Send(p, true, false);
		}

		private void OnFactionMemberAgree_Re(FactionMemberAgree_Re p)
		{
			On_Re(p.applicants);
		}

		private void OnFactionMemberReject_Re(FactionMemberReject_Re p)
		{
			On_Re(p.applicants);
		}

		private void On_Re(List<LANRAREL.Realm.GFactionApplicant> applicants)
		{
			// The applicant list comes from the reply, while MemberAdmitted is null whenever
			// approve is false.
			SetFinishAccept(new Result
			{
				Applicants = NetDataUtil.ToDataFactionApplicantList(applicants),
				MemberAdmitted = approve ? NetDataUtil.ToDataFactionMember(applicant) : null,
			});
		}
	}
}
