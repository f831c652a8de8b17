/*
 * Sets a faction's recruit conditions: a level, an approval mode and a manifesto are sent in
 * FactionRecruitConditionSet. The result is a new DataFaction that holds only the conditions
 * returned in the reply.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionRecruitConditionSet : NetworkCommitTask
	{
		public class Result
		{
			public DataFaction Faction { get; set; }
		}

		long factionId;
		int level;
		bool manualApproval;
		string manifesto;
	

		public TaskFactionRecruitConditionSet(long factionId, int level, bool manualApproval, string manifesto)
		{
			this.factionId = factionId;
			this.level = level;
			this.manualApproval = manualApproval;
			this.manifesto = manifesto;
		}

		protected override void RemoteTaskBegin()
		{
			// manualApproval maps to FactionApplyOperationType.Manual when true and Auto when
			// false; the chosen value is sent as an int.
			var op = manualApproval ? FactionApplyOperationType.Manual : FactionApplyOperationType.Auto;

			var p = new FactionRecruitConditionSet
			{
				factionid = factionId,
				level = level,
				operation = (int)op,
				manifesto = manifesto,
			};

			Send(p, true, false);
		}

		private void OnFactionRecruitConditionSet_Re(FactionRecruitConditionSet_Re p)
		{
			// The conditions are built from the reply's level, operation and manifesto rather than
			// from the values sent, and are placed on a DataFaction constructed with 0L.
			var faction = new DataFaction(0L) 
				{ RecruitConditions = NetDataUtil.ToFactionRecruitConditions(p.level, p.operation, p.manifesto) };

			SetFinishAccept(new Result { Faction = faction });
		}
	}
}
