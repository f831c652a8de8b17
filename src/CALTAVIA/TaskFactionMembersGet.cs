/*
 * Fetches faction members, either in full or relative to a version. The parameterless constructor
 * prepares a full load with NeedClear set to true. The versioned constructor sets the request
 * version, sets NeedClear to false, and appends the update and delete ids. The result is made from
 * the reply's members, the stored delete ids and NeedClear.
 */
using CALTAVIA;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
using System.Collections.Generic;
using System;


namespace CALTAVIA
{
	public class TaskFactionMembersGet : VersionSyncTask
	{
		public class Result
		{
			public TempList<DataFactionMember> Members { get; set; }

			public List<long> MembersToRemove { get; set; }

			public bool NeedClear { get; set; }
		}


		private List<long> upIds;
		private List<long> delIds;

		public bool NeedClear { get; private set; }
		public List<long> DeleteIds
		{
			get { return delIds; }
		}

		LANRAREL.Realm.FactionMembersGet p;


		public TaskFactionMembersGet()
		{
			p = new FactionMembersGet();
			// When the request's ids list exists, upIds refers to that same list, so ids added
			// later end up in the outgoing request.
			upIds = p.ids;
			delIds = new List<long>();
			NeedClear = true;
			if (upIds == null)
			{
				upIds = new List<long>();
			}
		}

		public TaskFactionMembersGet(string version, List<long> upIds, List<long> delIds) : this()
		{
			p.version = Convert.ToInt64(version);
			NeedClear = false;
			if (upIds != null)
			{
				this.upIds.AddRange(upIds);
			}
			if (delIds != null)
			{
				this.delIds.AddRange(delIds);
			}
		}

		protected override void RemoteTaskBegin()
		{
			Send(p, false, false);
		}

		private void OnFactionMembersGet_Re(FactionMembersGet_Re p)
		{
			ReceiveProtocol = p;
			Version = p.version.ToString();

			var members = NetDataUtil.ToDataFactionMemberList(p.members);

			SetFinishAccept(new Result
			{
				Members = members,
				MembersToRemove = delIds,
				NeedClear = NeedClear,
			});

			members.Dispose();
		}
	}
}
